/*
 * Places a pedia article prefab at this marker's position and respawns it after it disappears.
 * Start hides the marker's renderer and spawns at once; Update, once the spawned object is gone,
 * waits until the player is at least 1.7 units away and then schedules Spawn fifteen seconds
 * later.
 */
using UnityEngine;

public class VCityPediaArticle : MonoBehaviour
{
	public string category;
	public string articleId;
	
	public VCityPedia.Article article;
	private GameObject go;
	
	/// <summary>
	/// Set while a Spawn is queued so Update does not queue another every frame.
	/// </summary>
	private bool spawn = false;
	
	private Transform player;
	private Transform Player
	{
		get
		{
			if(player == null)
			{
				playerControlScript script = FindObjectOfType(typeof(playerControlScript)) as playerControlScript;
				if(script != null)
				{
					player = script.transform;
				}
			}
			
			return player;
		}
	}
	
	private void Start()
	{
		renderer.enabled = false;
		Spawn();
	}
	
	private void Update()
	{
		if (go == null && !spawn)
		{
			if(Player != null)
			{
				if((this.transform.position - player.position).magnitude < 1.7)
					return;
			}
				
			spawn = true;
			Invoke("Spawn", 15f);
		}
	}
	
	private void Spawn()
	{
		spawn = false;
		article = VCityPediaArticleManager.Instance.RequestArticle(category,articleId);
		
		if (article != null)
		{
			go = Resources.Load(article.Prefab, typeof(GameObject)) as GameObject;
			go = Instantiate(go, gameObject.transform.position, gameObject.transform.rotation) as GameObject;
			
			VCityPediaArticlePrefab prefab = go.GetComponent<VCityPediaArticlePrefab>();
			prefab.Article = article;
		}
	}
}

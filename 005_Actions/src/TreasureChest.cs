/*
 * Chest the player walks into to collect rewards. Awake turns it active after a short random
 * delay. When the player enters the trigger, it adds a CamPoint child for cameraMan to frame the
 * chest and becomes RewardGeneratorsManager.CurrentTreasureChest, which turns on the chest
 * controls; leaving removes the camera point, hides the reward GUIs and clears that link. Open
 * plays the model animation, turns the chest inactive and, if Respawn is set, makes it active
 * again later. ShowTreasureCollectedItems clones matching display items over the chest, and they
 * are removed after flyTime.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TreasureChest : MonoBehaviour {

	public bool Respawn = true;
	public bool Active;
	public int Value;
	
	public float flyTime = 5f;
	private float TimeElapsed;
	
	public UnityEngine.Object OpenEffect;
	public UnityEngine.Object RespawnEffect;
	
	public GameObject Model;
	public GameObject CollectedItems;
	
	private cameraMan camera;

	void Awake () 
	{
		// The float Random.Range includes both ends, so the chest turns active 0 to 0.1 seconds
		// after Awake.
		float time = Random.Range(0f, 0.1f);
		StartCoroutine(WaitAndActivate(time));
	}
	
	void OnTriggerEnter(Collider OtherCollider)
	{
		// Entering again while this chest is already current does nothing, so no second CamPoint
		// is made.
		if (RewardGeneratorsManager.CurrentTreasureChest == this)
		{
			return;
		}
		
		if (OtherCollider.CompareTag("Player"))
		{
			camera = FindObjectOfType(typeof(cameraMan)) as cameraMan;
			if (camera != null)
			{
				GameObject newObject = new GameObject("CamPoint");
				newObject.transform.parent = gameObject.transform;
				// The camera point sits 2 right and 2.5 up in the chest's local space, and
				// OnTriggerExit finds it by the name CamPoint.
				newObject.transform.localPosition = new Vector3(2f, 2.5f, 0f);
				
				cameraMan cm = camera.GetComponent<cameraMan>();
				cm.cameraPlaces.place = newObject.transform;
				cm.cameraPlaces.target = gameObject.transform;
			}
			
			SetActiveState(true);
		}
	}
	
	void OnTriggerExit(Collider OtherCollider)
	{
		
		// camera is non-null only after a Player entry found a cameraMan.
		if (camera != null)
		{
			GameObject cp = utiles.findChildByName(gameObject, "CamPoint"); 
			Destroy(cp);
			
			cameraMan cm = camera.GetComponent<cameraMan>();
			cm.cameraPlaces.place = null;
			cm.cameraPlaces.target = null;
		}
		
		// These GUI messages run for every collider that leaves, before the current-chest check.
		GUI_Manager.TreasureRewardGUIGO.SendMessage("Hide", SendMessageOptions.DontRequireReceiver);
		GUI_Manager.TreasureCollectedPieceGUIGO.SendMessage("Close", SendMessageOptions.DontRequireReceiver);
		GUI_Manager.DialogueGUIGO.SendMessage("Minimize", SendMessageOptions.DontRequireReceiver);
		// Only the current chest clears the link, so leaving a chest that is not current does not
		// drop another chest's controls.
		if(RewardGeneratorsManager.CurrentTreasureChest != this)
		{
			return;
		}
		
		if (OtherCollider.CompareTag("Player"))
		{
			SetActiveState(false);
		}
	}
	
	public void Open()
	{
		Model.animation.Play("Take 001");
		ShowEffect(OpenEffect);
		Active = false;
		
		if (Respawn)
		{
			// The float Random.Range includes both ends, so a RespawnTime of 10 gives 10 to 15
			// seconds.
			float time = Random.Range(RewardGeneratorsManager.RespawnTime, RewardGeneratorsManager.RespawnTime + 5f);
			StartCoroutine(WaitAndActivate(time));
		}
	}
	
	IEnumerator WaitAndActivate(float time)
	{
		yield return new WaitForSeconds(time);
		ShowEffect(RespawnEffect);
		Active = true;
	}
	
	public void ShowTreasureCollectedItems(string items)
	{
		List<string> itemPrefabNames = new List<string>();
		// items holds name:value pairs, one per line; for example "keys:1\nmoney:20" gives keys
		// and money. Lines without exactly one colon are skipped.
		string[] eachItem = items.Split(new char[] {'\n'});
		foreach(string item in eachItem)
		{
			string[] itemAndValue = item.Split(new char[] {':'});
			if(itemAndValue.Length == 2)
			{
				string key = itemAndValue[0];
				string value = itemAndValue[1];
				itemPrefabNames.Add(key);
			}
		}
		
		foreach (string prefabName in itemPrefabNames)
		{
			foreach (Transform items1 in CollectedItems.transform)
			{
				// This is a case-insensitive substring match, so one name can match several
				// children; each is cloned and starts its own timer.
				if (items1.name.ToLower().Contains(prefabName.ToLower()))
				{
					GameObject obj = (GameObject)Instantiate(items1.gameObject);
					obj.transform.parent = transform;
					obj.transform.localRotation = Quaternion.identity;
					// The template's local position and scale are reused relative to the chest,
					// not to CollectedItems.
					obj.transform.localPosition = new Vector3(items1.gameObject.transform.localPosition.x, items1.gameObject.transform.localPosition.y, items1.gameObject.transform.localPosition.z);
					obj.transform.localScale = new Vector3(items1.gameObject.transform.localScale.x, items1.gameObject.transform.localScale.y, items1.gameObject.transform.localScale.z);
					
					StartCoroutine(MakeItFly(prefabName));
				}
			}
		}
	}
	
	IEnumerator MakeItFly(string item)
	{
		yield return new WaitForSeconds(flyTime);
		
		GUI_Manager.Effects_GUIGO.SendMessage("ShowRewardEffect", item, SendMessageOptions.DontRequireReceiver);
		
		// Removes every child whose name contains "clone", which matches Instantiate's "(Clone)"
		// suffix, so one finished timer also removes clones from other calls.
		foreach (Transform child in transform)
		{
			if (child.name.ToLower().Contains("clone"))
			{
				Destroy(child.gameObject);
			}
		}
	} 
	
	void SetActiveState(bool state)
	{
		// Cleared first so that false always removes the link and true replaces any other chest.
		RewardGeneratorsManager.CurrentTreasureChest = null;
		if (state) RewardGeneratorsManager.CurrentTreasureChest = this;
		GUI_Manager.SetTreasureChestControls(state);
	}
	
	void ShowEffect(UnityEngine.Object effect)
	{
		if (effect)
		{
			// The spawned effect is destroyed after 2 seconds, and a null effect is skipped.
			Destroy (Instantiate(effect, transform.position, transform.rotation), 2f);
		}
	}
	
	void SetModelState(GameObject Model, bool state)
	{
		if (Model)
		{
			Model.SetActiveRecursively(state);
		}
	}
}

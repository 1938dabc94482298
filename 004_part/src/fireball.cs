using UnityEngine;

[System.Serializable]
public class fireball : MonoBehaviour
{
	/// <summary>
	/// Three frames in one row.
	/// </summary>
	public int uvAnimationTileX = 3;
	public int uvAnimationTileY = 1;
	public float framesPerSecond = 10.0f;
	private float randomHeight;
	public float flyingSpeed;
	public float varies;
	public GameObject explosion;
	public Texture[] beeTexturesPack;

	
	
	public virtual void Start()
	{
	}
	
	public virtual void Update()
	{
		transform.Translate(flyingSpeed*Time.deltaTime,0,0);
		// Removed once its x drops below -2, before the animation work below.
		if (transform.position.x >= -2){
			
		}else Destroy(this.gameObject);
		
		// Calculate index
		int index = (int)(Time.time * framesPerSecond);
        // repeat when exhausting all frames
        index = index % (uvAnimationTileX * uvAnimationTileY);
		
		// Size of every tile
		Vector2 size = new Vector2(1.0f / uvAnimationTileX, 1.0f / uvAnimationTileY);
		
		// split into horizontal and vertical index
		int uIndex = index % uvAnimationTileX;
		// With 3x1 tiles at 10 fps, Time.time 1.25 gives index 12 % 3 = 0, so it shows the first
		// frame.
		int vIndex = index / uvAnimationTileX;
		
		// build offset
		// v coordinate is the bottom of the image in opengl so we need to invert.
		Vector2 offset = new Vector2(uIndex * size.x, 1.0f - size.y - vIndex * size.y);
		
		renderer.material.SetTextureOffset ("_MainTex", offset);
		renderer.material.SetTextureScale ("_MainTex", size);
	}
	public virtual void OnTriggerEnter(Collider incoming)
	{
		if (incoming.gameObject.tag == "greenBall")
		{
			// Destroy takes effect at frame end, so transform is still readable for the explosion.
			Destroy(this.gameObject);
			Instantiate(explosion, this.transform.position, this.transform.rotation);


			Destroy(incoming.gameObject);
			scoreBB.score += 10;

		}else if (incoming.gameObject.tag == "greenBallSpecial")
		{
			// The special ball survives, so it can hit further targets.
			Destroy(this.gameObject);
			Instantiate(explosion, this.transform.position, this.transform.rotation);
			scoreBB.score += 30;
		}
	}
}

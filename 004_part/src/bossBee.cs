/*
 * Drives the boss enemy. Each frame it animates a sprite sheet by shifting the texture offset, it
 * fires a fireball every two seconds, and it loses health when player projectiles hit it. Its
 * health is static, so all bossBee instances share one count, and the health display script reads
 * that count.
 */
using UnityEngine;

[System.Serializable]
public class bossBee : MonoBehaviour
{
	public int uvAnimationTileX = 24;
	public int uvAnimationTileY = 1;
	public float framesPerSecond = 10.0f;
	private float randomHeight;
	public float varies;
	public GameObject fireball;
	public GameObject explosion;
	/// <summary>
	/// Pool of skins; Start picks one at random and then sets every slot to null.
	/// </summary>
	public Texture[] beeTexturesPack;
	[System.NonSerialized]
	public static int health;



	public virtual void Start()
	{
		health = 40;
		// The first fireball comes one second after Start, then one every two seconds until the
		// object is destroyed.
		InvokeRepeating("shootFireball", 1,2);
		randomHeight = Random.Range(0, 1.0f);

		Texture selectedTexture = beeTexturesPack[Random.Range(0, beeTexturesPack.Length)];
		this.renderer.material.mainTexture = selectedTexture;
		for (int i = 0; i <= beeTexturesPack.Length - 1; i++)
			beeTexturesPack[i] = null;

	}
	public virtual void shootFireball()
	{
		Vector3 grenadePos = new Vector3();
		grenadePos.x = 7.06f;
		grenadePos.y = Random.Range(1.18f, 2.28f);
		Object.Instantiate(fireball, grenadePos, Quaternion.identity);
	}

	public virtual void Update()
	{
		if (health <= 0)
		{
			Destroy(this.gameObject);
			Instantiate(explosion, this.transform.position, this.transform.rotation);
		}

		// Calculate index
		int index = (int)(Time.time * framesPerSecond);
		// repeat when exhausting all frames
		index = index % (uvAnimationTileX * uvAnimationTileY);
		
		// Size of every tile
		Vector2 size = new Vector2(1.0f / uvAnimationTileX, 1.0f / uvAnimationTileY);
		
		// split into horizontal and vertical index
		int uIndex = index % uvAnimationTileX;
		// Example with the 24x1 sheet at 10 fps: at Time.time 3.05 the index is 30, which wraps to
		// 6, so u is 6 and v is 0, giving an offset of (0.25, 0).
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
			Instantiate(explosion, this.transform.position, Quaternion.identity);
			
			Destroy(incoming.gameObject);
			scoreBB.score += 10;

			health--;
			// Color.Lerp clamps its factor to 0..1, so once Time.time passes one second the tint
			// is plain white.
			this.renderer.material.color = Color.Lerp(Color.red, Color.white, Time.time);

		}else if (incoming.gameObject.tag == "greenBallSpecial")
		{
			Instantiate(explosion, this.transform.position, Quaternion.identity);
			
			Destroy(incoming.gameObject);
			scoreBB.score += 30;
			health-=2;
		}
	}
}

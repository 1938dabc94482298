using UnityEngine;

/// <summary>
/// Coin that spins while on screen and adds val to "Player_Score" when the player comes within
/// reach.
/// </summary>
public class money : MonoBehaviour {

public enum Values
{
low,
medium,
high
}
public Values Value;
int  val;
int  random;
	
	
int 	min;
int 	max;
		
	public Object CollectEffect; 
	public Texture2D[] Textures;
	private Texture2D texture;
	
	public Transform blob;
	UILabel moneyCollectedLabel;
	GameObject MessageManager;
	private bool CollidingWithPlayer = false;
		
	void Start () {
		bt_setCoinValue();
		// The coin spins at 150–199 degrees per second; its worth is the tier value picked just above.
		random = Random.Range(150,200);
		player = GameObject.FindGameObjectWithTag("Player").transform;
		
		// setting the blob shadow under the treasure
		RaycastHit hit;
		// The shadow blob is dropped onto the ground below; with no ground hit it is destroyed.
		if (Physics.Raycast(transform.position,Vector3.down,out hit))
		{
		blob.position = hit.point + Vector3.up*0.1f;
		}
		else
		{
		Destroy(blob.gameObject);
		}
		active = false;
	}
		
		bool active = false;
	
	void OnBecameVisible()
	{
	active = true;
	}
	
	void OnBecameInvisible()
	{
	active = false;
	}
	
	void Update () {
		if (!active)
		{
		return;
		}
		
	transform.Rotate(Vector3.up, Time.deltaTime * random);
	
	Vector3 offset = transform.position - player.position;
		
	// Only counts the player between 0 and 2.2 units below the coin, measured on the vertical
	// axis.
	if (offset.y >2.2 || offset.y < 0)  // out of the vertical range
	{
	return;
	}
	
	offset.y=0;
	// A horizontal distance under 0.7 collects the coin even with no trigger contact.
	if (offset.magnitude < 0.7)   // distance range
	{
	OnTriggerEnter(player.collider);
	}
		
	}
	
		Transform player;

	void bt_setCoinValue ()
	{
		if (Value==Values.low)
		{min=10; max=19;}
		else if(Value==Values.medium)
		{min=100;max=199;}
		else if(Value==Values.high)
		{min=500;max=999;}
		// The int overload of Random.Range excludes max, so low gives 10–18.
		val=Random.Range (min,max);
	}
	
	
	
	
	void OnTriggerEnter (Collider otherCollider)
	{
		// Is this trigger due to the player hitting the Coin ?...
		// If so, set the shared preferences....................
		if (otherCollider.CompareTag ("Player"))
		{
			// Find the player score then add the value of the COIN to this...
			
			int score = ProfilePrefs.GetInt("Player_Score");
			ProfilePrefs.SetInt("Player_Score", score + val);
			
			// Destroy the object
			if (CollectEffect) {
				Instantiate (CollectEffect, transform.position, transform.rotation);
				Destroy (gameObject);
			}
			else {
				Destroy (gameObject);
			}
			
		}
	}
	
}

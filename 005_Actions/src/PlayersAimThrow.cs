/*
 * Manages the basketball throwers. Each player holds a ball parented to them, and aiming claims
 * the single control slot. Shooting releases the ball with a set velocity; a new ball appears
 * after one second, and the thrown one is destroyed after destroyTime seconds.
 */
using UnityEngine;
using System.Collections;

public class PlayersAimThrow : MonoBehaviour 
{
	public GameObject newBall;
	/// <summary>
	/// Prefab spawned for every new ball; ThroughHoop swaps it between the normal ball and the
	/// flame ball.
	/// </summary>
	public static Rigidbody tempBasketBall;
		
	[System.Serializable] public class BasketPlayer
	{
		public GameObject player;		
		public Transform bParent;
		public bool canControl;
		public Rigidbody ball;
		public Transform ballPos;
	}

	public BasketPlayer[] players;	
	public float yVel;
	public float zVel;
	public int destroyTime = 6;
	private int currectPlayer=-1;
	
	void Start()
	{
		foreach(BasketPlayer b in players)
		{
			b.ball = Instantiate(tempBasketBall, b.ballPos.position, b.ballPos.rotation) as Rigidbody;
			b.ball.transform.parent = b.bParent;
		}
	}	
	
	void PlayerAim(string i)
	{
		// The string overloads parse the player index and forward it to the int versions.
		PlayerAim(int.Parse(i));		
	}

	void PlayerAim(int i)
	{
		// Only one player can aim at a time; a currectPlayer of -1 means nobody is aiming.
		if(currectPlayer==-1&&players[i].canControl)
		{
			currectPlayer=i;			
			players[i].player.animation.PlayQueued("aim");
		}
	}	
	
	void PlayerShoot(string i)
	{
		PlayerShoot(int.Parse(i));		
	}

	void PlayerShoot(int i)		
	{		
		if(CurrentMiniGame.Finished)
			return;
		if(i>=players.Length) {
			Debug.LogError("Player index out of range.");
			return;
		}
			
		if(currectPlayer==i&&players[i].canControl)
		{			
			players[i].player.animation.PlayQueued("fire");		
			players[i].ball.transform.parent = null;
			players[i].ball.useGravity = true;
			// Velocity is yVel up and zVel forward in this object's local frame, and gravity is
			// turned on once the ball is released.
			players[i].ball.velocity = transform.TransformDirection(0, yVel, zVel);
			StartCoroutine(MakeBall(i));
			StartCoroutine(DestroyBall(players[i].ball));
			// The player can't aim again until MakeBall supplies a new ball one second later.
			players[i].canControl = false;
			players[i].player.animation.PlayQueued("idle");
			currectPlayer=-1;
		}	
	}

	IEnumerator MakeBall(int i)
	{		
		yield return new WaitForSeconds(1);	
		players[i].ball = Instantiate(tempBasketBall, players[i].ballPos.transform.position, players[i].ballPos.transform.rotation) as Rigidbody;
		players[i].ball.transform.parent = players[i].bParent;
		players[i].canControl = true;
	}

	IEnumerator DestroyBall(Rigidbody ball)
	{	
		yield return new WaitForSeconds(destroyTime);
		Destroy(ball.gameObject);
	}
}

/*
 * Detects balls passing through the hoop by their clone name, adds to Score.score and plays the
 * net sound. The first basket starts a window of endBonusTime seconds. More than three baskets
 * inside that window make PlayersAimThrow spawn flame balls, which are worth 5 points.
 */
using UnityEngine;
using System.Collections;

public class ThroughHoop : MonoBehaviour 
{
	public Rigidbody basketBall;
	public Rigidbody flameBall;
	public int count;
	public bool running;
	public Animation BasketNet;
	public AudioClip net;
	public int endBonusTime=12;
		
	void Awake()
	{
		PlayersAimThrow.tempBasketBall = basketBall;
	}
	
	void Update()
	{
		// Outside the bonus window, new balls are always plain basketballs.
		if(running&&count>3)
		{
			PlayersAimThrow.tempBasketBall = flameBall;						
		}
		else if(!running)
		{
			PlayersAimThrow.tempBasketBall = basketBall;
		}		
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.name == "Flameball(Clone)")
		{
			count=0;
			Score.score+=5;
			// Renaming the ball stops it from scoring twice.
			other.gameObject.name = "Dead Ball";
			audio.PlayOneShot(net);
		}
		else if(other.gameObject.name == "Basketball(Clone)")
		{
			if(!running)
			{
				StartTimer();
			}
			
			count++;
			Score.score++;
			other.gameObject.name = "Dead Ball";
			audio.PlayOneShot(net);
			audio.volume =2f;
			StartCoroutine(LinkTheBall(other.transform));
		}		
	}

	IEnumerator LinkTheBall(Transform other)
	{
		// Parents the ball to the hoop's parent for one second so that it moves with the hoop.
		other.parent = transform.parent;
		yield return new WaitForSeconds(1);
		other.parent = null;
	}

	void StartTimer()
	{
		running=true;
		Invoke("EndTimer",endBonusTime);
	}

	void EndTimer()
	{
		count=0;
		running = false;
	}
}

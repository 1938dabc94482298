/*
 * Ends the mini game as lost once no object tagged "blue" has remained for MaxTime seconds. Update
 * rescans the tag every frame and resets counting from that result, so the collision handlers'
 * changes to counting last only until the next frame. The timer grows while counting and is set to
 * zero only by collision enter or exit.
 */
using UnityEngine;
using System.Collections;

public class EndIfHopeless : MonoBehaviour 
{
	float timer;
	public float MaxTime = 2.0f;
	bool counting;
	public GameObject[] Blues;
	
	// Use this for initialization
	void Start () 
	{
		Blues = GameObject.FindGameObjectsWithTag("blue");
		// Publishes the starting number of blue objects to KillRed's static count.
		KillRed.BlueCount = Blues.Length;

		timer = 0.0f;
		counting = false;
	}
	
	// Update is called once per frame
	void Update () 
	{
		Blues = GameObject.FindGameObjectsWithTag("blue");

		if (Blues.Length <= 0)
		{
			counting = true;
		}
		else
		{
			counting = false;
		}

		if (counting)
		{
			timer += Time.deltaTime;
			
			if (timer >= MaxTime)
			{
				StartCoroutine(EndLevel());
			}
		}
	}
	
	void OnCollisionEnter(Collision collision)
	{
		// we hit an enemey:
		if (collision.collider.CompareTag("bad"))
		{
			counting = true;
			timer = 0.0f;
			Debug.Log("Start Counting");
		}
	}
	
	void OnCollisionExit(Collision collision)
	{
		if (collision.collider.CompareTag("bad"))
		{
			counting = false;
			timer = 0.0f;
			Debug.Log("Stop Counting");
		}
	}
	
	IEnumerator EndLevel()
	{
		// Waits a fixed two seconds after the threshold before reporting the loss.
		yield return new WaitForSeconds(2.0f);
		CurrentMiniGame.Won = false;
		CurrentMiniGame.Finished = true;
	}
}

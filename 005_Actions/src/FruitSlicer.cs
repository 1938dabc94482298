/*
 * When Slice runs, it hides the fruit, spawns two halves pushed in opposite directions and a slice
 * effect, and destroys the fruit. A positive score is added to the total; otherwise it costs one
 * health and may end the level.
 */
using UnityEngine;

public class FruitSlicer : MonoBehaviour {

	
	public int Score;
	public Object SlicedObject;
	public Object SliceEffect;
	
	private Vector3 Velocity;
	private Vector3 AngularVelocity;
	
	void Start () {
		// A score left at 0 gets a random one; the integer Random.Range excludes its upper bound,
		// giving 10 to 19.
		if (Score == 0)
		{
			Score = Random.Range(10,20);
		}
	}
	
	void Slice()
	{
		// createSlice copies these saved values onto each half, so both halves keep the fruit's
		// motion.
		Velocity = transform.rigidbody.velocity;
		AngularVelocity = transform.rigidbody.angularVelocity;
		this.gameObject.renderer.enabled = false;
		createSlice(new Vector3(-100f,0f,0f));
		createSlice(new Vector3(100f,0f,0f));
		createSliceEffect();
		Destroy(this.gameObject);
		UpdateScore();
	}
	
	void UpdateScore()
	{
		if (Score > 0)
			FruitCutter_Manager.Score += Score;
		else
		{
			Camera.main.animation.Play();
			// Health is clamped at 0: from 1 it drops to 0 and ends the level, and from 0 it stays
			// 0 and ends it again.
			FruitCutter_Manager.Health = Mathf.Max(0,FruitCutter_Manager.Health -1);
			if (FruitCutter_Manager.Health == 0)
				FruitCutter_Manager.FinishLevel();
		}
	}
	
	void createSlice(Vector3 force)
	{
		GameObject temp = Instantiate(SlicedObject, transform.position, Quaternion.identity) as GameObject;

		temp.rigidbody.velocity = Velocity;
		temp.rigidbody.angularVelocity = AngularVelocity;
		temp.rigidbody.AddForce(force);
		temp.rigidbody.AddTorque(force);
		Destroy(temp,2);
	}
	
	void createSliceEffect()
	{
		GameObject temp = ((GameObject)Instantiate(SliceEffect, transform.position,
									Quaternion.Euler(0f,180f,(float)Random.Range(0,180))));
		Destroy(temp,2);
	}
	
}

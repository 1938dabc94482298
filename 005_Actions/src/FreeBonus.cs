/*
 * Spins a pickup and collects it when the player comes within 0.7 units on the horizontal plane,
 * granting its Value through RewardGeneratorsManager.CollectFreeBonus. If Respawn is set, the
 * pickup reactivates after a random delay of RespawnTime plus or minus 5 seconds.
 */
using UnityEngine;
using System.Collections;

public class FreeBonus : MonoBehaviour {

	private bool Active;

	private float RotateSpeed;
	public int Value = 10;
	public bool Respawn = true;
    
	public GameObject Model;	
	public Object SpawnEffect;
	public Object CollectEffect;
	
	//Player
	private Transform PlayerTransform;
	private Transform ThisTransform;
	private Vector3 vDiff;
	
	void Awake(){
		// Each bonus spins at its own speed of 80 to 120 degrees per second.
		RotateSpeed = Random.Range(80f,120f);
		
		ThisTransform = gameObject.transform;
		GameObject playerGameObject = GameObject.FindGameObjectWithTag("Player");
		
		if(playerGameObject)
			PlayerTransform = playerGameObject.transform;
		
		float duration = Random.Range(RewardGeneratorsManager.RespawnTime - 5f, RewardGeneratorsManager.RespawnTime + 5f);
		
		StartCoroutine (WaitAndActivate(duration));
	}
	
	// Use this for initialization
	void Start () {
		SetActiveState(true);
	}
	
	// Update is called once per frame
	void Update () {

		if(!Active || !PlayerTransform)
			return;
		
		ThisTransform.Rotate(Vector3.up,Time.deltaTime*RotateSpeed);
		
		vDiff = ThisTransform.position-PlayerTransform.position;
		// Height is dropped, so only horizontal distance decides collection.
		vDiff.y = 0;
		
		if(vDiff.magnitude < 0.7)
			OnCollect();
	}
	
	void OnCollect(){
		
		// Stops any pending activation so that only the respawn timer below can bring the bonus
		// back.
		StopAllCoroutines();
		RewardGeneratorsManager.CollectFreeBonus(Value);
		ShowEffect(CollectEffect);
		SetActiveState(false);
		
		float duration = Random.Range(RewardGeneratorsManager.RespawnTime - 5f, RewardGeneratorsManager.RespawnTime + 5f);
		
		if(Respawn)
		{
			StartCoroutine(WaitAndActivate(duration));
		}
	}

	void SetActiveState(bool state)
	{
		// Without a Model, Active is never set, so Update never spins or collects this bonus.
		if(!Model)
			return;
		
		Active = state;
		Model.SetActiveRecursively(state);
		
		if(state)
			ShowEffect(SpawnEffect);
	}
	
	void ShowEffect(Object effect)
	{
		if(effect)
			Instantiate(effect,transform.position,transform.rotation);
	}
	
	IEnumerator WaitAndActivate(float time)
	{
		yield return new WaitForSeconds(time);
		// The check keeps an already active bonus from replaying its spawn effect.
		if(!Active)
			SetActiveState(true);
	}
}

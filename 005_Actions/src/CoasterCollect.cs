/*
 * Turns a trigger object into a pickup or a hazard. Start sets its score from Type: +10 to
 * collect, -10 to avoid. Update spins it when AnimationType is Spin. When a Player-tagged collider
 * enters, it sends that score upward as a Collect message and spawns a one-second effect. If its
 * name marks it as a speed pickup, it also changes the coasterPlayer's AnimationSpeed by a
 * quarter, then destroys itself.
 */
using UnityEngine;

public class CoasterCollect : MonoBehaviour {
	
	public enum Types{
		ToCollect,
		ToAvoid
	}
	public Types Type;
	int Score;
	
	public enum MovementTypes{
		Spin,
		PingPong
	}
	public MovementTypes AnimationType;
	
	Transform thisTransform;
	
	public Object CollectEffect;
	
	void Start () {
		thisTransform = gameObject.transform;
		if(Type == Types.ToCollect){
			Score = 10;
		}else if(Type == Types.ToAvoid){
			Score = -10;
		}
	}
	void Update () {
		if(AnimationType == MovementTypes.Spin){
			thisTransform.Rotate(0,Time.deltaTime * 10,0);
		}
	}
	
	void OnTriggerEnter(Collider otherCollider){
		if(otherCollider.CompareTag("Player")){
			otherCollider.gameObject.SendMessageUpwards("Collect", Score);
			if(CollectEffect){
				Destroy(Instantiate(CollectEffect,transform.position, Quaternion.identity), 1);
			}
			
			coasterPlayer player = GameObject.Find("coasterPlayer").GetComponent<coasterPlayer>();
			
			if(gameObject.name.Contains("speed_up")){
				// Adds a quarter of the current speed, then clamps to 0..1. For example, 0.8
				// becomes 1.0, and 0 stays 0 because a quarter of zero is zero.
				player.AnimationSpeed = player.AnimationSpeed + (player.AnimationSpeed/4);
				player.AnimationSpeed = Mathf.Clamp(player.AnimationSpeed, 0,1);
			}
			else if(gameObject.name.Contains("speed_down")){
				player.AnimationSpeed = player.AnimationSpeed - (player.AnimationSpeed/4);
				player.AnimationSpeed = Mathf.Clamp(player.AnimationSpeed, 0,1);
			}
			Destroy(gameObject,0);
		}
	}
}

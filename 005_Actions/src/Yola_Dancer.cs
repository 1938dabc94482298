/*
 * Plays a dancer's animation loops in sequence on this object, each for its Duration, optionally
 * walking it in a straight line from StartPoint to EndPoint. After the last loop it stops
 * updating.
 */
using UnityEngine;

public class Yola_Dancer : MonoBehaviour {

	[System.Serializable]
	public class DanceLoop {
		public AnimationClip	AnimLoop;
		public float			Duration;
		public bool				MoveDancer;
		public Transform		StartPoint;
		public Transform		EndPoint;
	}
	
	public DanceLoop[] Loops;
	
	private Animation animationComponent;
	private int		currentLoop;
	private bool	StartNextLoop;
	private float	timer;
	private Transform thisTransform;
	private float speed;
	private bool	finished;
	
	void Awake(){
		thisTransform = gameObject.transform;
	}
	
	void Start () {
		
		// With no loops, StartNextLoop stays false and currentLoop stays 0, so Update does
		// nothing.
		if (Loops.Length == 0) return;
		
		animationComponent = gameObject.GetComponent<Animation>();
		if(!animationComponent){
			animationComponent = gameObject.AddComponent<Animation>();
		}
		
		currentLoop		= -1;
		StartNextLoop	= true;
	}
	
	void Update () {
		if (finished) return;
		
		if (StartNextLoop){
			currentLoop++;
			if (currentLoop < Loops.Length){
				timer = Loops[currentLoop].Duration;
				StartNextLoop = false;
			
				if (Loops[currentLoop].MoveDancer){
					thisTransform.position = Loops[currentLoop].StartPoint.position;
					thisTransform.LookAt(Loops[currentLoop].EndPoint);
					// For points 6 apart and Duration 3, speed is 2, so the dancer covers the path
					// in the loop's time.
					speed = Mathf.Abs((Loops[currentLoop].StartPoint.position - Loops[currentLoop].EndPoint.position).magnitude/Loops[currentLoop].Duration);
				}
			}
			else{
				finished = true;
			}
		}
		
		if (currentLoop < Loops.Length){
			animationComponent.CrossFade(Loops[currentLoop].AnimLoop.name);
			
			timer -= Time.deltaTime;
			
			if (Loops[currentLoop].MoveDancer){
				// Moves along local forward, which LookAt pointed at EndPoint.
				thisTransform.Translate(Vector3.forward*speed*Time.deltaTime);
			}
			
			if (timer <= 0){
				StartNextLoop = true;
			}
		}
	}
}

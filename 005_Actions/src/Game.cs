/*
 * Runs one round of a can-knocking throw game as a state machine. Start gives every "Can" object
 * collision and trigger dispatchers, resets score and lives, spawns a ball, and subscribes to the
 * InputManager's press and release events. Pressing on the ball and then releasing over the back
 * wall records a start point and a target point. The next FixedUpdate pushes the ball toward the
 * target, and time runs at half speed while the ball flies. Once the ball hits something and it
 * and all remaining cans are at rest, the shot is scored, and either a new ball is spawned or the
 * level ends.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

#pragma warning disable 618

public class Game : MonoBehaviour {

	public GameObject BallPrefab;
	public Transform ballPosition;
	private GameObject ball;
	private Collider ballCollider;
	private GameObject ballShadow;

	private GameObject[] cans;
	private int numCansDropped;
	
	private Vector3 position1;
	private Vector3 position2;
	private Vector3 direction;

	private float shotPower = 220.0f;
	private float shotLift = 100.0f;
	private float shotSpin = 10.0f;
	
	private float collisionExplosionForce = 20.0f;
	private float collisionExplosionRadius = 0.25f;
	private float collisionExplosionUpwardsModifier = 15.0f;

	private InputManager inputManager;
	private Collider backWallCollider;
	private RaycastHit hitInfo;

	enum GameState {
		BALL_READY,
		BALL_CLICKED,
		BALL_LAUNCH,
		BALL_FIRED,
		BALL_COLLIDED,
		SHOT_FINISHED
	};
	private GameState theGameState;
	private static Vector3 sdirection;
	private static float sshotLift;
	private static float sshotSpin;

	// Use this for initialization
	void Awake (){
		// This lowers the global penetration setting and reloads the scene so physics starts with
		// the new value. The 0.0011 threshold keeps the lowered 0.001 from tripping the check
		// again and restarting endlessly.
		if (Physics.minPenetrationForPenalty > 0.0011f){
			Physics.minPenetrationForPenalty = 0.001f;
			SceneManager.RestartCurrentScene();
		}
	}
	
	void Start () {
		SetupCans();
		ResetStats();
		MakeNewBall();
		backWallCollider = GameObject.FindWithTag("BackWall").GetComponent<Collider>();
		
		inputManager = GameObject.Find("Managers/InputManager").GetComponent<InputManager>();
		inputManager.ClickHandler += HandleClick;
		inputManager.ReleaseHandler += HandleRelease;
		
		theGameState = GameState.BALL_READY;
	}
	
	private void SetupCans() {
		cans = GameObject.FindGameObjectsWithTag("Can");
		GameObject can;
		
		foreach (GameObject theCan in cans)
		{
			can = theCan;
			
			CollisionEventDispatcher theCollisionEventDispatcher = can.AddComponent<CollisionEventDispatcher>();
			theCollisionEventDispatcher.CollisionEnteredHandler += CanEnteredCollision;
			
			TriggerEventDispatcher theTriggerEventDispatcher = can.AddComponent<TriggerEventDispatcher>();
			theTriggerEventDispatcher.TriggerEnteredHandler += CanEnteredTrigger;
		}
	}

	private void ResetStats () {
		TinCans_Manager.SetScore(0);
		CurrentMiniGame.Lives = int.Parse(CurrentMiniGame.CurrentLevel.levelOpts); 
		numCansDropped = 0;
		TinCans_Manager.SetCansDropped(numCansDropped);
	}
	
	/// <summary>
	/// Every state change goes through here, so the old state's exit step runs before the new
	/// state's enter step. The half time scale set on entering BALL_FIRED is only undone by this
	/// exit.
	/// </summary>
	private void ChangeToGameState(GameState newState) {
		ExitGameState();
		theGameState = newState;
		EnterGameState();
	}
	
	private void EnterGameState() {

		if (theGameState == GameState.SHOT_FINISHED) {
			
			SceneManager.totalCansKnocked += numCansDropped;
			SceneManager.totalCansPossible += cans.Length;
			
			// update score and number of cans dropped
			TinCans_Manager.SetScore(numCansDropped * 10);
			TinCans_Manager.SetCansDropped(numCansDropped);			
			
			if (numCansDropped < cans.Length)
			{
				// ResetStats sets Lives and each MakeNewBall spends one, so levelOpts "3" gives
				// three balls. Lives reads 2, 1 and 0 after the spawns, and only the third shot
				// reaches this check with zero.
				if (CurrentMiniGame.Lives > 0) {
					MakeNewBall();
					ChangeToGameState(GameState.BALL_READY);
				} else {
					StartCoroutine(FinishLevel(false));
				}
			}
			else
			{
				StartCoroutine(FinishLevel(true));
			}
			
		} else if (theGameState == GameState.BALL_FIRED) {
			ballShadow.active = false;
			Time.timeScale = 0.5f;
		}
	}
	
	private void ExitGameState() {
		if (theGameState == GameState.BALL_FIRED) {
			Time.timeScale = 1;
		}
	}
	
	private void CanEnteredCollision(object sender, EventArgs e) {		
		GameObject theCan = (sender as CollisionEventDispatcher).gameObject;
		theCan.audio.Play();
	}
	
	private void CanEnteredTrigger(object sender, EventArgs e) {
		GameObject theCan = (sender as TriggerEventDispatcher).gameObject;
		// do sound effect here
		theCan.audio.Play();
		// Deactivating the can stops it from raising the trigger again and takes it out of the
		// resting check in Update.
		theCan.active = false;
		numCansDropped++;
	}
	
	private void BallEnteredCollision(object sender, EventArgs e) {		
		if (theGameState == GameState.BALL_FIRED)
		{
			(ball.collider as SphereCollider).radius /= 1.4f;
			ChangeToGameState(GameState.BALL_COLLIDED);
		}
	}
	
	public void ThrowTheCan(GameObject can, float force){
		
		can.rigidbody.AddExplosionForce(collisionExplosionForce * force, ball.transform.position, collisionExplosionRadius, collisionExplosionUpwardsModifier);
	}
	
	private void BallEnteredTrigger(object sender, EventArgs e) {		
		if (theGameState == GameState.BALL_FIRED)
		{
			ChangeToGameState(GameState.BALL_COLLIDED);
		}
		ball.active = false;
	}

	void HandleClick (object sender, EventArgs e) {
		// ClickHandler fires on every frame the button is held, so the BALL_READY check lets only
		// the first press that lands on the ball begin a shot.
		if (theGameState == GameState.BALL_READY && ballCollider.Raycast(inputManager.GetLastScreenPointToRay(), out hitInfo, inputManager.GetMaxRayLengthRequired()))
		{
			position1 = ball.transform.position;
			ChangeToGameState(GameState.BALL_CLICKED);
		}
	}
	
	void HandleRelease (object sender, EventArgs e) {
		if (theGameState == GameState.BALL_CLICKED) {
			if (backWallCollider.Raycast(inputManager.GetLastScreenPointToRay(), out hitInfo, inputManager.GetMaxRayLengthRequired()))
			{
				// If the release ray misses the back wall, position2 keeps its earlier value
				// (Vector3.zero before any hit), and the shot still launches.
				position2 = hitInfo.point;
			}
			ChangeToGameState(GameState.BALL_LAUNCH);
		}
	}

	void Update () {
		if (theGameState == GameState.BALL_COLLIDED) {
			// The shot ends only when the ball is hidden or asleep and every still-active can is
			// asleep. A single moving can delays this to a later frame.
			if (! ball.active || ball.rigidbody.IsSleeping())
			{
				bool allCansStopped = true;
				
				foreach (GameObject theCan in cans)
				{
					if (theCan.active && ! theCan.rigidbody.IsSleeping())
					{
						allCansStopped = false;
						break;
					}
				}
				
				if (allCansStopped)
				{
					ChangeToGameState(GameState.SHOT_FINISHED);
				}
		    }
		}
	}
	
	void FixedUpdate () {
		if (theGameState == GameState.BALL_LAUNCH) {
			// Normalising makes the launch strength independent of how far the pointer was
			// dragged. For example, start (0,0,0) and target (0,0,10) give direction (0,0,1) and a
			// forward force of 220.
			direction = position2 - position1;
			direction.Normalize();
			
			ball.rigidbody.AddForce(shotPower * direction);
			ball.rigidbody.AddForce(Vector3.up * shotLift);
			ball.rigidbody.AddTorque(Vector3.right * shotSpin);

			sdirection = direction;
			sshotLift = shotLift;
			sshotSpin = shotSpin;
			(ball.collider as SphereCollider).radius *= 1.4f; 
			ShadowObjects[] obj = FindObjectsOfType(typeof(ShadowObjects)) as ShadowObjects[];
			foreach(ShadowObjects o in obj){
				o.StartDelete();
			}

			ChangeToGameState(GameState.BALL_FIRED);
		}
	}

	void Rethrow () {
		ball.rigidbody.AddForce(shotPower * sdirection);
		ball.rigidbody.AddForce(Vector3.up * sshotLift);
		ball.rigidbody.AddTorque(Vector3.right * sshotSpin);
		(ball.collider as SphereCollider).radius *= 1.4f; 
			ChangeToGameState(GameState.BALL_FIRED);
	}

	private void MakeNewBall() {		
		if (BallPrefab == null)
		{
			BallPrefab = Resources.Load("Ball") as GameObject;
		}
		if (ballPosition == null)
		{
			ballPosition = GameObject.Find("BallPosition").transform;
		}
		
		ball = Instantiate(BallPrefab, ballPosition.position, ballPosition.rotation) as GameObject;
		ballCollider = ball.GetComponent<SphereCollider>();
		
		CollisionEventDispatcher theCollisionEventDispatcher = ball.AddComponent<CollisionEventDispatcher>();
		theCollisionEventDispatcher.CollisionEnteredHandler += BallEnteredCollision;
		
		TriggerEventDispatcher theTriggerEventDispatcher = ball.AddComponent<TriggerEventDispatcher>();
		theTriggerEventDispatcher.TriggerEnteredHandler += BallEnteredTrigger;
		
		CurrentMiniGame.Lives--;
		
		ball.name = "Ball";
		
		ballShadow = GameObject.Find("Ball/Blob Shadow Projector");
	}
	
	private IEnumerator FinishLevel(bool didWin) {
		// WaitForSeconds uses scaled time, which is back at 1 here because BALL_FIRED was exited
		// before SHOT_FINISHED.
		yield return new WaitForSeconds(1.0f);
		CurrentMiniGame.Won = didWin;
		CurrentMiniGame.Finished = true;
	}
	
	/// <summary>
	/// ShadowObjectsGenerator polls this so it only drops trail pieces while the ball is in flight.
	/// </summary>
	public bool isFired() {
		return theGameState == GameState.BALL_FIRED;
		
	}
}

/*
 * Runs a timed fruit-slicing round. Start sets the countdown and health on the shared static
 * manager, starts a spawn loop that reschedules itself and marks the state Playing. While Playing,
 * each frame counts the timer down and turns mouse or touch drags into segments. Each segment is
 * linecast through the scene and drawn. When the state is anything else, every frame calls
 * FinishLevel.
 */
using UnityEngine;

public class FruitCutterMain : MonoBehaviour
{    
	/// <summary>
	/// Seconds one segment may keep stretching before its start point jumps to the pointer.
	/// </summary>
	private float controlWaitTime = 0.4f;
	private float controlTimer;
	private Vector3 startpoint;
	private Vector3 endpoint;
	public int DifficultyLevel;
	public int Score;
	public int WinScore;
	public string __________ = "   FRUIT OBJECTS";
	// Fruits you want to spwan.
	// The higher the number the better.
	//DONT REMOVE - IT WONT WORK
	public Object[] Fruits;
	public string ___________ = "    SPAWN DIRECTION TEMPLATES";
	public Transform TopLeft;
	public Transform BottomRight;
	private bool sliceNow;
	public LineRenderer SliceEffect;
	public int MinutesGiven = 1; // Minutes for the player to play.
	
	// Use this for initialization
	void Start ()
	{
		DifficultyLevel = ProfilePrefs.GetInt(MiniGameScoreHandler.FruitCutter + "_LevelOptsInt");
		FruitCutter_Manager.SecondsLeft = MinutesGiven * 60f;
		FruitCutter_Manager.Health = 5;
		SpawnFruit();
		controlTimer = controlWaitTime;
		FruitCutter_Manager.GameState = FruitCutter_Manager.GameStates.Playing;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (FruitCutter_Manager.GameState == FruitCutter_Manager.GameStates.Playing) {
			UpdateTimer();
			/* Slash fruits on PC or mobile */
			if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
				processMobileInput();
			} else {
				processPCInput();
			}
		} else 
		{
			FruitCutter_Manager.FinishLevel();
			
		}
	}
	
	private void UpdateTimer() 
	{
		// Clamping holds the timer at exactly 0, which the equality check below needs.
		FruitCutter_Manager.SecondsLeft = Mathf.Max(0, FruitCutter_Manager.SecondsLeft - Time.deltaTime);
		
		if (FruitCutter_Manager.SecondsLeft == 0) {
			FruitCutter_Manager.FinishLevel();
		}
	}
	
	private void processPCInput() {
		
		/* Do vertical line slash on PC*/
		
		if (Input.GetMouseButtonDown (0)) {
			UpdatePoint (0);
		}
		
			
		if (Input.GetMouseButton (0)) 
		{
			controlTimer -= Time.deltaTime;
		
			// While held, the segment grows from a fixed start for up to 0.4 s. Then a fresh
			// segment starts at the pointer, with no slice on that frame.
			if(controlTimer <= 0) {
				UpdatePoint(0);
			} else {
				UpdatePoint(1);
			DoSlice ();

				}	
		}
		
	}
	
	/* mobile accounting */
	private void processMobileInput() {
		
		//Simple Vertical Slashes on mobile
		
		if(Input.touchCount>0){
			if(Input.touches[0].phase == TouchPhase.Began){
				UpdatePoint(0);	
			}
			else if(Input.touches[0].phase == TouchPhase.Moved){
				controlTimer -= Time.deltaTime;
				if(controlTimer <= 0) {
					UpdatePoint(0);
				} else {
					UpdatePoint(1);
					DoSlice();
				}	
			}
		}
	}
	
	
	
	
	
	private void DoSlice() {
		//Simple line renderer to show the player he's slicing 
		RaycastHit hit;
		if (Physics.Linecast (startpoint, endpoint, out hit)) {
			// Only the first collider on the segment gets the message; DontRequireReceiver ignores
			// objects with no Slice method.
			hit.collider.gameObject.SendMessage ("Slice", SendMessageOptions.DontRequireReceiver);
		}
		
		ShowSliceEffect ();
	}

	private void ShowSliceEffect() {
		SliceEffect.SetPosition (0, startpoint);
		SliceEffect.SetPosition (1, endpoint);
	}
	
	private void UpdatePoint(int startOrEnd) {
		
		Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		// Takes the point 10 units along the pointer ray, flattened onto the z = 0 plane.
		Vector3 fastPoint = ray.GetPoint (10);
		fastPoint.z = 0;
		
		if (startOrEnd == 0) {
			startpoint = fastPoint;
			controlTimer = controlWaitTime;
		} else if (startOrEnd == 1) {
			endpoint = fastPoint;
		}
	}
	
	private void SpawnFruit ()
	{
		//Spawn fruits in random zones on the screen, only circles.
		float posX = TopLeft.position.x / 2;
		float topY = TopLeft.position.y;
		float centerY = (TopLeft.position.y - BottomRight.position.y) / 2;
		// Spawn interval: level 0 gives 2 s, level 5 gives 1.5 s.
		float maxTime = 2 - (float)DifficultyLevel / 10;
		int type = Random.Range (0, Fruits.Length);
		// Zone 0 drops fruit from the top edge with no force. Zone 1 launches it leftward from the
		// right edge, and zone 2 mirrors this from the left edge.
		int zone = Random.Range (0, 3);
		Vector3 pos = new Vector3 (Random.Range (posX, -posX), topY, 0);
		Vector3 force = new  Vector3 (0, 0, 0);
		if (zone > 0) {			
			pos.x = BottomRight.position.x;
			pos.y = Random.Range (centerY - 5f, centerY + 5f);
			force.x = Random.Range (-300f, -500f);
			// The upward push shrinks as spawn height grows; at y = 2 it ranges from 5 to 15.
			force.y = Random.Range (100 / (10 * pos.y), 300 / (10 * pos.y));
			if (zone == 2) {
				pos.x = TopLeft.position.x;
				force.x *= -1;
			}
		}
		GameObject F = (GameObject)Instantiate (Fruits [type], pos, Quaternion.identity);
		F.rigidbody.AddForce (force);
        F.rigidbody.angularVelocity = new Vector3(Random.Range(-6, 6), Random.Range(-6, 6), Random.Range(-6, 6));
       
		
		// Reschedules itself to keep spawning; each fruit is removed 5 s after it appears.
		Invoke ("SpawnFruit", maxTime);
		Destroy (F.gameObject, 5);
	}
}

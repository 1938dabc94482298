/*
 * Runs the player side of the roller coaster minigame. Start picks a speed from the stored
 * difficulty, spawns the boy or girl model under PlayerTarget and starts the ride animation. Each
 * Update counts time down, ramps speed back up, reads input, positions the collector, picks a body
 * animation and copies time, score and lives to CurrentMiniGame. On mobile, getInput leaves input
 * untouched, so only GoLeft, GoRight, GoDown and ClearInput set it. Collect and OnRideCompleted
 * arrive as messages from pickups and the finish line.
 */
using UnityEngine;
using System.Collections;

public class coasterPlayer : MonoBehaviour {
	
	public float AnimationSpeed;
	float currentAnimationSpeed;
	public float TimeGiven;
	float timeLeft;
	private float CollectSpeed = 100;
	private float MaxCollectorOffset = 0.6f;
	private float CamSmoothness = 15;
	public GameObject FinishLine;
	public int HitsAllowed;
	public GameObject[] MobileControls;
	
	public string _________;
	
	public Object boyPlayer, girlPlayer;
	public Animation PlayerTarget;
	public string GameName;
	public GameObject Player;
	public Transform Collector;
	Animation playerAnimation;
	Vector3 collectorDefPosition;
	
	int Score;
	float Bonus;
	int Health;
	
	bool Won;
	bool TimedOut;
	
	public Transform CamPosition;
	Transform CamTransform;
	
	Transform[] SpawnPoints;
	
	public UILabel TimeLabel;
	public UILabel ScoreLabel;
	public UILabel BonusLabel;
	public UILabel HealthLabel;
	
	public Object slowDownEffect;
	
	public Object WinEffect;
	public Object LoseEffect;
	
	Transform thisTransform;
	float input;
	int LevelIndex;
	
	void Awake () {
		thisTransform = gameObject.transform;
	}
	
	void Start () {
		foreach(GameObject element in MobileControls){
			element.SetActiveRecursively(false);
		}
		if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android ){
			foreach(GameObject element in MobileControls){
				element.SetActiveRecursively(true);
			}
		}
		int CurrentDifficultyIndex = ProfilePrefs.GetInt(MiniGameScoreHandler.RollerCoaster+"_LevelOptsInt");
		switch(CurrentDifficultyIndex){
		case 1:AnimationSpeed = 0.5f;break;
		case 2:AnimationSpeed = 0.6f;break;
		case 3:AnimationSpeed = 0.7f;break;
		case 4:AnimationSpeed = 0.8f;break;
		case 5:AnimationSpeed = 0.9f;break;
		}
		
		
		Won = false;
		// TimeGiven is in minutes, so a value of 2 gives 120 seconds.
		timeLeft = TimeGiven * 60;
		Bonus = 0;
		Health = HitsAllowed;
		// A difficulty outside 1..5 keeps the Inspector value, and if that value is zero or
		// negative it falls back to full speed 1.
		if(AnimationSpeed<=0){
			AnimationSpeed = 1;
		}
		currentAnimationSpeed = AnimationSpeed;
		CamTransform = Camera.main.transform;
		CamTransform.position = CamPosition.position;
		Object player = boyPlayer;
		if(PlayerPrefsAll.CurrentPlayerName=="player&camera&Jumper_girl"){
			player = girlPlayer;
		}
		Player = GameObject.Instantiate(player, Vector3.zero, Quaternion.identity) as GameObject;
		Player.transform.parent = PlayerTarget.transform;
		Player.transform.localPosition = Vector3.zero;
		Player.transform.Rotate(new Vector3(0,156,0));
		playerAnimation = Player.GetComponent<Animation>();
		setAnimationSpeed(currentAnimationSpeed);
		PlayerTarget.Play();
		collectorDefPosition = Collector.localPosition;
	}
	
	void Update () {
		UpdateTimer();
		PickupSpeed();
		getInput();
		moveCollector();
		PlayAnimation();
		UpdateUI();
	}
	
	void LateUpdate(){
		// Runs in LateUpdate, after this frame's animation, easing the camera toward CamPosition
		// at deltaTime*15 per frame while the rotation snaps.
		CamTransform.position = Vector3.Lerp(CamTransform.position, CamPosition.position, Time.deltaTime * CamSmoothness);
		CamTransform.localRotation = CamPosition.rotation;
	}
	
	void UpdateTimer(){
		// Clamping at zero makes the exact equality below reachable, and TimedOut ensures Lose
		// runs only once.
		timeLeft = Mathf.Max(timeLeft - Time.deltaTime, 0);
		if(timeLeft == 0 && !TimedOut){
			TimedOut = true;
			Lose();
		}
	}
	
	/// <summary>
	/// An input of -2 is the crouch code; any other negative leans left, positive leans right, and
	/// zero plays idle.
	/// </summary>
	void PlayAnimation(){
		if(input > 0){
			playerAnimation.CrossFade("rHand"); 
		}else if(input < 0 && input > -2){
			playerAnimation.CrossFade("lHand"); 
		}else if(input == -2){
			playerAnimation.CrossFade("down"); 
		}else{
			playerAnimation.CrossFade("Take 001"); 
		}
	}
	
	void moveCollector(){
		if(input == -2){
			Collector.localPosition = new Vector3(collectorDefPosition.x, collectorDefPosition.y - 2, collectorDefPosition.z);
		}else{
			Collector.localPosition = collectorDefPosition;
			// The offset replaces the default z instead of adding to it. With the scale of 100,
			// almost any nonzero input hits the ±0.6 limit; for example, 0.5 gives 50, which
			// clamps to 0.6.
			float collectorOffset = input * CollectSpeed;
			collectorOffset = Mathf.Clamp(collectorOffset,-MaxCollectorOffset,MaxCollectorOffset);
			Collector.localPosition = new Vector3(collectorDefPosition.x, collectorDefPosition.y, collectorOffset);
			
		}
	}
	
	/// <summary>
	/// A positive score adds to Score and a zero score does nothing. A negative score drops speed
	/// to 0.5 for PickupSpeed to recover and costs one health, floored at zero.
	/// </summary>
	void Collect(int score){
		if(score>0){
			Score+=score;
		}else if(score<0){
			setAnimationSpeed(0.5f);
			Health = Mathf.Max(Health - 1,0);
			// Checks the Lives value that UpdateUI last wrote, so a hit at Lives 1 loses the game.
			if(CurrentMiniGame.Lives - 1 <=0){
				Lose();
			}
		}
	}
	
	void PickupSpeed(){
		// Recovers 0.3 per second toward AnimationSpeed; going from 0.5 to 0.8 takes one second.
		currentAnimationSpeed = Mathf.Min(currentAnimationSpeed + Time.deltaTime * 0.3f, AnimationSpeed);
		setAnimationSpeed(currentAnimationSpeed);
	}
	void setAnimationSpeed(float speed){
		currentAnimationSpeed = speed;
		// Applies to every clip state on PlayerTarget, not to the spawned model's own Animation.
		foreach(AnimationState animSection in PlayerTarget)
		{
			animSection.speed = speed;
		}
	}
	
	void getInput(){
		if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android ){
			return;
		}
		input = Input.GetAxis("Horizontal");
		// Any downward vertical input overrides the horizontal value with the crouch code -2.
		if(Input.GetAxis("Vertical")<0){
			input = -2;
		}
	}
	
	void GoLeft(){
		input = -1;
	}
	
	void GoRight(){
		input = 1;
	}
	
	void ClearInput(){
		input = 0;
	}
	
	void GoDown(){
		input = -2;
	}
	
	void OnRideCompleted(){
		Debug.Log("receivedMessage");
		CurrentMiniGame.FinishLevel();
	}
	void Stop(){
		AnimationSpeed = 0;
	}
	void Lose (){
		// Stop runs two seconds later and sets AnimationSpeed to 0, after which PickupSpeed's Min
		// drives the ride speed to zero and halts the ride.
		Invoke("Stop", 2);
		CurrentMiniGame.Lives = 0;
		Health = 0;
		Won = false;
		StartCoroutine(FinishLevel());
	}
	
	void UpdateUI(){
		CurrentMiniGame.TimeLeft = timeLeft;
		CurrentMiniGame.Score = Score;
		CurrentMiniGame.Lives = Health;
	}
	
	/// <summary>
	/// Formats as mm:ss, so 125 seconds gives 02:05; whole hours are dropped because only Minutes
	/// and Seconds are used.
	/// </summary>
	string TimeFormat(float timeInSeconds){
		System.TimeSpan timeSpan = System.TimeSpan.FromSeconds(timeInSeconds);
		string formattedTime = timeSpan.Minutes.ToString("00") + ":" + timeSpan.Seconds.ToString("00");
		return formattedTime;
	}
	
	/// <summary>
	/// Shows the win or lose effect and publishes Won, then flags the minigame finished one second
	/// later.
	/// </summary>
	IEnumerator FinishLevel(){
		if(Won){
			if(WinEffect!=null){
				GameObject.Instantiate(WinEffect, transform.position, Quaternion.identity);
			}
		}else if(LoseEffect!=null){
			GameObject.Instantiate(LoseEffect, transform.position, Quaternion.identity);
		}
		CurrentMiniGame.Won = Won;
		yield return new WaitForSeconds(1);
		CurrentMiniGame.Finished = true;
		
	}
}

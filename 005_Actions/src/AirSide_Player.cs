/*
 * Controls the player ship. Each playing frame it moves the ship to where the mouse or first-touch
 * ray hits the input collider, and it fires rate-limited bullets and a limited stock of rockets.
 * It also counts down the round and bonus timers and decides Win or Lose. Trigger hits apply
 * pickups or damage, and an active capsule blocks damage.
 */
using UnityEngine;

public class AirSide_Player : MonoBehaviour {
	private Vector3 CurrentPosition;
	private Vector3 LastPosition;
	
	private float x;
	private float y;

	//Rocket Use	
	public int RocketsGiven;
	public Object RocketPrefab;
	public Transform RocketLaunchPosition;
	
	//Weapon Use
	public Object BulletPrefab;
	public float BulletSpeed;
	public Transform BulletShootingPosition;
	private float BulletTimer;
	private float BulletShootingSpeed = 0.1f;
	
	//Capsule Use
	public GameObject Capsule;
	public float CapsuleBonusTime;
	private bool capsuleOn;

	//Player Feedback
	private bool OnMobile;	
	public AudioClip PowerUpSound;
	public AudioClip ImpactSound;
	public UnityEngine.Object Sparks;
	public UnityEngine.Object ExplosionPrefab;
	
	public Transform HealthBar;
	public UILabel HealthLabel;
		
	private Ray InputRay;
	private RaycastHit hit;
	private Vector3 InputPos;
		
	void Awake () 
	{
	}
	
	void Start () 
	{
		// Registers this ship in AirSide_Manager so enemies can follow its position; the rocket
		// stock starts at RocketsGiven.
		AirSide_Manager.Player = gameObject;
		AirSide_Manager.PlayerTransform = gameObject.transform;
		AirSide_Manager.PlayerScript = this;
		AirSide_Manager.RocketsLeft = RocketsGiven;
		AirSide_Manager.BonusTimeLeft = 0f;
		
		Capsule.SetActiveRecursively(false);
	}
		
	void Update () 
	{
		if(AirSide_Manager.GameState != AirSide_Manager.AirSide_GameStates.Playing) {
			Debug.Log("not playing");
			return;
		}
		
		ProcessInput();
		UpdateTimers();
		
		HealthLabel.text = AirSide_Manager.PlayerHealth.ToString();
	}
	
	void ProcessInput()
	{
		if (Input.GetMouseButtonDown(0))
		{
			Fire("Bullet");
		}
		if(Input.GetMouseButtonDown(1))
		{
			Fire("Rocket");
		}
		
		if(Application.platform == RuntimePlatform.Android || 
			Application.platform == RuntimePlatform.IPhonePlayer) 
		{
			if(Input.touchCount > 0) 
			{
				InputPos = Input.GetTouch(0).position;
				InputRay = Camera.main.ScreenPointToRay(InputPos);
				// Only ray hits within 10 units on the InputRecorder collider move the ship. The
				// position is clamped to x from -2.5 to 2.5 and y from -3.5 to 3.3, and placed at
				// z 0.
				if(AirSide_Manager.InputRecorder.Raycast(InputRay, out hit, 10.0f)) {
					x = Mathf.Clamp(hit.point.x, -2.5f, 2.5f);
					y = Mathf.Clamp(hit.point.y, -3.5f, 3.3f);
				
					AirSide_Manager.PlayerTransform.position = new Vector3(x, y, 0);
				}
			}
		}
		else 
		{			
			// On desktop the ship follows the cursor every frame, not only while a button is held.
			InputPos = Input.mousePosition;
			InputRay = Camera.main.ScreenPointToRay(InputPos);
			if(AirSide_Manager.InputRecorder.Raycast(InputRay, out hit, 10.0f)) {
				x = Mathf.Clamp(hit.point.x, -2.5f, 2.5f);
				y = Mathf.Clamp(hit.point.y, -3.5f, 3.3f);			
			
				AirSide_Manager.PlayerTransform.position = new Vector3(x, y, 0);
			}
		}
	}
	
	void Fire(string What)
	{
		if(What == "Bullet") {
			// BulletTimer grows in UpdateTimers, so bullets come at most every 0.1 seconds, and
			// each bullet lives 3 seconds.
			if(BulletTimer >= BulletShootingSpeed)
			{
				GameObject Missile = (GameObject)Instantiate(BulletPrefab, BulletShootingPosition.position, Quaternion.identity);
				BulletTimer = 0;
				Destroy(Missile, 3);
			}
		} 
		
		else if(What == "Rocket") {	
			if(AirSide_Manager.RocketsLeft > 0)
			{
				// The rocket is turned 90 degrees about y, pushed right with a force of 100 and
				// removed after 5 seconds. Each launch costs one rocket.
				GameObject Rocket = (GameObject)Instantiate(RocketPrefab, RocketLaunchPosition.position, new Quaternion (0,0,0,0));
				Rocket.transform.rotation = Quaternion.Euler(0, 90, 0);
				Rocket.rigidbody.AddForce(Vector3.right * 100);
				Destroy(Rocket, 5);
				AirSide_Manager.RocketsLeft--;
			}
		}
	}
	
	void UpdateTimers () 
	{
				
		BulletTimer += Time.deltaTime;
		
		// Flooring at 0 lets the exact comparison catch the end of the round; the outcome then
		// depends only on whether Score reached WinScore.
		AirSide_Manager.SecondsLeft = Mathf.Max(0, AirSide_Manager.SecondsLeft - Time.deltaTime);
		if(AirSide_Manager.SecondsLeft == 0) {
			if(AirSide_Manager.Score >= AirSide_Manager.WinScore) {
				AirSide_Manager.GameState = AirSide_Manager.AirSide_GameStates.Win;	
			}
			else {
				AirSide_Manager.GameState = AirSide_Manager.AirSide_GameStates.Lose;	
			}
		}
		
		else if(AirSide_Manager.GameState == AirSide_Manager.AirSide_GameStates.Playing) {
			
			// Bonus time only counts down while playing. When it reaches 0, the capsule shield
			// turns off and its object is hidden.
			AirSide_Manager.BonusTimeLeft = Mathf.Max(0, AirSide_Manager.BonusTimeLeft - Time.deltaTime);
			if(AirSide_Manager.BonusTimeLeft == 0) {
				capsuleOn = false;			
			}
			Capsule.SetActiveRecursively(capsuleOn);
		}
	}
			
	void OnTriggerEnter (Collider otherCollider)
	{
		if (otherCollider.CompareTag("rocketBonus"))
		{
			PowerUp(1);		
		}
		
		else if (otherCollider.CompareTag("capsuleBonus"))
		{
			PowerUp(2);			
		}
		
		else if (otherCollider.CompareTag("enemyBullet"))
		{
			TakeDamage(1, otherCollider.transform.position);			
		}
		else if (otherCollider.CompareTag("enemy"))
		{
			TakeDamage(2, otherCollider.transform.position);	
		}		
		// Whatever entered the trigger is destroyed, whether it is a pickup, a bullet, an enemy or
		// any other collider.
		Destroy(otherCollider.gameObject);
	}
	
	void PowerUp (int rewardIndex)
	{
		audio.PlayOneShot(PowerUpSound);
		if(rewardIndex == 1) {
			// Rocket pickups refill one rocket at a time, never above RocketsGiven.
			AirSide_Manager.RocketsLeft = Mathf.Min(AirSide_Manager.RocketsLeft + 1, RocketsGiven);			
		}
		else if (rewardIndex == 2) {
			AirSide_Manager.BonusTimeLeft = CapsuleBonusTime ;
			capsuleOn = true;
		}
	}
	
	/// <summary>
	/// Index 1 is an enemy bullet: 1 damage, with sparks at the bullet. Index 2 is a ramming enemy:
	/// 3 damage, with an explosion on the ship.
	/// </summary>
	void TakeDamage (int enemyIndex,Vector3 effectPos) 
	{
		int damage = 1;
		Object sparkEffect = Sparks;
		
		if(enemyIndex == 2) {
			damage = 3;
			sparkEffect = ExplosionPrefab;
			effectPos = AirSide_Manager.PlayerTransform.position;
		}
		Instantiate(sparkEffect, effectPos, Quaternion.identity);
		
		// The effect still plays while the capsule is active, but health and the health bar stay
		// unchanged.
		if(capsuleOn) {
			return;
		}
		
		AirSide_Manager.PlayerHealth = Mathf.Max(AirSide_Manager.PlayerHealth - damage, 0);
		
		// The bar loses a tenth of its current width per hit whatever the damage, while health
		// drops by 1 or 3.
		HealthBar.localScale -= new Vector3((HealthBar.localScale.x / 10.0f), 0.0f, 0.0f);
		
		if( AirSide_Manager.PlayerHealth == 0) {
			AirSide_Manager.GameState = AirSide_Manager.AirSide_GameStates.Lose;
		}
	}
}

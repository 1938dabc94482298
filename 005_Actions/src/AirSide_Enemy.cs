/*
 * Drives one enemy ship. It drifts left at a speed scaled by its level, may track the player's
 * height, and fires leftward bullets. When a player bullet or rocket hits it, it shrinks its life
 * bar and adds to the shared score and points in AirSide_Manager. On a kill it may drop a reward
 * and destroys itself.
 */
using UnityEngine;

public class AirSide_Enemy : MonoBehaviour {
  
	//Enemy Life Info
	public int EnemyLevel;
	public Object sparks;
  	public Object explosionPrefab;
  	private int bulletResistance;
	public Transform lifeBar;	
	private float initialResistance;	
	
	//Rewards to spawn
	public GameObject[] Rewards;
	private GameObject rocketBonus;
	private GameObject bulletSpeedBonus;
	private GameObject capsuleBonus;
	
	//Movement info
	private int randomRange = 5;
	private float followTime;
	private bool followState;	
	private float smoothness;
	private float timer;
	private float timer2;
	private Transform thisTransform;
	private float YSpeed;
	private float XSpeed;
	private Vector3 MoveVector;

    //Shooting info
    public Object bulletPrefab;	
	public Transform bulletPlace;
	private float BulletSpeed;
	
	private float shootingTimer = 0.0f;
	private float ShootingTime = 2.0f;
	private float shootingRandomTime = 2.0f;
	
	void Awake () 
	{
		thisTransform = gameObject.transform;
	}
	
  	void Start () 
  	{  
		// Speed is a random 0.5 to 1 times EnemyLevel, clamped to 1.5 to 4.5, so level 2 gives 1.5
		// to 2. Bullet force scales with it, so a speed of 1.5 gives a force of 300.
		XSpeed = Mathf.Clamp(Random.Range(0.5f, 1) * EnemyLevel, 1.5f, 4.5f);
		shootingTimer = 0.0f;
		BulletSpeed = XSpeed * 200;
		
		bulletResistance = 1*EnemyLevel;
		initialResistance = bulletResistance;
		
		followTime = Random.Range(1, 1.5f) / EnemyLevel;
		
		smoothness = Random.Range(0.5f, 1);		
		YSpeed = Random.Range(0.2f * EnemyLevel, EnemyLevel);
		
		// When following is enabled for the level, about half of the enemies track the player's
		// height.
		if(AirSide_Manager.EnemyFollow)
		{
  			System.Random r = new System.Random();
			double d = r.NextDouble(); 
			if(d > 0.5) {
				followState = true;
			}
		}
	}

  	void Update () 
  	{    
	  	UpdatePosition();
      	Shoot();
  	}

	void UpdatePosition()
	{
		MoveVector = thisTransform.position + Vector3.left * XSpeed * Time.deltaTime;
		if(followState) {
			// YSpeed serves as SmoothDamp's velocity state, so its random start value only shapes
			// the first frames of the approach.
			MoveVector.y = Mathf.SmoothDamp(MoveVector.y, AirSide_Manager.PlayerTransform.position.y, ref YSpeed, smoothness);
		}
		
		thisTransform.position = MoveVector;		
	}
	
	void Shoot () 
	{
		shootingTimer += Time.deltaTime;
		// Random.value is drawn again each frame. A shot comes once the timer passes two seconds
		// and that frame's roll falls below the excess, so it fires by three seconds at the
		// latest.
		if(shootingTimer >= (shootingRandomTime + Random.value)) 
		{
			GameObject Bullet = (GameObject)Instantiate(bulletPrefab, bulletPlace.position, bulletPlace.rotation);
			Bullet.rigidbody.AddForce(Vector3.left * BulletSpeed);
			shootingTimer = 0.0f;
		}
	}
	
	void OnTriggerEnter (Collider otherCollider)
	{
		if (!otherCollider.CompareTag("rocket") && !otherCollider.CompareTag("bullet"))
			return;
										
		bulletResistance--;
		// Each hit removes 1/initialResistance of the current width, so with a resistance of 2 the
		// bar halves on every hit.
		lifeBar.localScale -= new Vector3((lifeBar.localScale.x / initialResistance), 0.0f, 0.0f);
		
		int scoreChange = EnemyLevel * 10;
		Object effectObject = sparks;
		Vector3 effectPos = otherCollider.transform.position;
		bool destroySelf = false;
		
		// Rockets kill at once. Bullets kill only when resistance drops below zero, so a level 2
		// enemy dies on the third bullet (2, 1, 0, -1). A kill triples the score of 10 per level,
		// so level 2 gives 20 per hit and 60 for the kill.
		if(otherCollider.CompareTag("rocket") || (otherCollider.CompareTag("bullet") && bulletResistance < 0)) {
			effectObject = explosionPrefab;
			effectPos = thisTransform.position;
			scoreChange *= 3;
			GenerateReward();
			destroySelf = true;
		}		
		
		Instantiate(effectObject, effectPos, Quaternion.identity);
		AirSide_Manager.Score += scoreChange;
		AirSide_Manager.PlayerPoints++;
		Destroy(otherCollider.gameObject);
		if (destroySelf) {
	    	Destroy(gameObject);
		}
	}
	
	void GenerateReward ()
	{
		// The int overload of Random.Range excludes its upper bound, so with three rewards the
		// index runs 0 to 4 and an index of 3 or 4 drops nothing.
		int rewardIndex = (int)Mathf.Round(Random.Range(0, Rewards.Length + 2));
		if (rewardIndex < Rewards.Length)
		{			
			GameObject bonus = (GameObject)Instantiate(Rewards[rewardIndex], thisTransform.position, Quaternion.identity);			
			bonus.SendMessage("SetSpeed",this.XSpeed,SendMessageOptions.DontRequireReceiver);
		}
	}
}

/*
 * Controls the runner player. Each frame it reports bonuses and lives to CurrentMiniGame, speeds
 * up game time and applies the shield state, and while health is positive it reads touch buttons
 * and keys for jumping and shooting. Health and bonuses are static, shared with scoreBB and reset
 * in Start. When health reaches zero, a one-time death sequence ends by handing the score to
 * CurrentMiniGame.
 */
using UnityEngine;
[System.Serializable]
public class playerScript : MonoBehaviour {
	public Texture[] playerRunTex;
	public Texture[] jumpTex;
	public int jumpSize =5;
	public int runSize =5;
	float frame = 0;
	public float animationSpeed;
	public float jumpHeight = 22;
	public bool collided;
	bool jump;
	bool shoot;
	public GameObject greenBall;
	public GameObject shieldBall;
	private GameObject shootBall;
	[System.NonSerialized]
	public static int health =3;
	float timelate;
	float timelate1;
	/// <summary>
	/// Counts jumps since the last ground contact; a jump is allowed while it is 0 or 1, so at most
	/// two in a row.
	/// </summary>
	int jumpCount;
	public bool jumpAnimation;
	bool death;
	[System.NonSerialized]
	public static int bonuses;
	/// <summary>
	/// Guards the death sequence so it starts only on the first frame that health is zero or below.
	/// </summary>
	bool onlyOnce;
	public Transform arrowTransform;
	public GUITexture jumpGui;
	public GUITexture shootGui;
	public Texture jumpGlow;
	public Texture shootGlow;
	public Texture jumpNormal;
	public Texture shootNormal;
	public GameObject explosion;
	public bool isShield;
	public MeshRenderer sheildRender;
	public int numberOfShoots = 3;
	public GameObject hurtPrefab;

	public virtual void Start () {

		health = 3;
		bonuses = 0;
		Screen.sleepTimeout = -1;
	}
	
	// Update is called once per frame
	public virtual void Update () {
		CurrentMiniGame.BonusText = "Bonus: "+bonuses.ToString();
		CurrentMiniGame.Lives = health;
		// Game speed grows with time since load, so after 400 seconds timeScale is 1.5; a
		// timeScale of 0 is left unchanged.
		if (Time.timeScale != 0)Time.timeScale = 1+ Time.timeSinceLevelLoad/800;
		sheildRender.enabled = isShield;
		if (isShield){
			shootBall = shieldBall;
			numberOfShoots = 3;
		}else{
			shootBall = greenBall;
			numberOfShoots = 1;
		}
		if (health <= 0 && !onlyOnce){
			onlyOnce = true;
			deathAnimation();
			Invoke("destroyCollider",1.0f);
			Invoke("restart",2.8f);
			Vector3 rotatePlayer = transform.position;
			rotatePlayer.z = -2.5f;
			transform.position = rotatePlayer;
			death = true;
			ProfilePrefs.SetInt("score",Mathf.RoundToInt(scoreBB.score));
			Time.timeScale = 1;
		}
		if (health > 0)PlayerUpdate();
		else transform.Rotate(0,3,0);
	}
	public virtual void PlayerUpdate(){
		
		const bool player1 = true;


		// Above y 1.15 the player counts as airborne and shows the jump frames.
		if (transform.position.y >= 1.15)playJump();
		else playRun();
		if (Input.touchCount > 0){
			for (int i=0; i <Input.touchCount;i++){
				
				Touch my_touch = Input.touches[i];
				if (jumpGui.HitTest(my_touch.position)&&Input.touches[i].phase == TouchPhase.Began){
					jumpGui.texture = jumpGlow;
					// Touch jumps need 0.2 seconds since the last jump, and none starts at or
					// above y 3.6; the keyboard path waits only 0.03 seconds.
					if (Time.timeSinceLevelLoad - timelate1 > 0.2){
						if (transform.position.y >= 3.6f){
							jumpGui.texture = jumpNormal;
						}else if (jumpCount <=1){
							// Zeroing velocity first means a falling player's downward speed does
							// not cancel the jump force.
							rigidbody.velocity = new Vector3(0,0,0);
							rigidbody.AddForce(Vector3.up*jumpHeight);
							timelate1 = Time.timeSinceLevelLoad;
							jumpCount ++;
							
							Debug.DrawLine(this.transform.position,Vector3.up*jumpHeight);
						}else{
							jumpGui.texture = jumpNormal;
						}
					}else jumpGui.texture = jumpNormal;
				}else if (shootGui.HitTest(my_touch.position)&& Input.touches[i].phase == TouchPhase.Began){
					float fireRate = 0.1f;
					// With the shield, touch volleys are 0.5 seconds apart; without it they are
					// 0.3 seconds apart.
					if (isShield == player1)fireRate = 0.5f;
					else fireRate = 0.3f;
					shootGui.texture = shootGlow;
					if (Time.timeSinceLevelLoad - timelate > fireRate){
						// Spread example with three shots: the arrow is turned by 0, -3 and -6
						// degrees about y for each spawn and turned back after each, so it ends
						// where it started.
						for (int n=0; n<numberOfShoots;n++){
							arrowTransform.Rotate(0,((-n)*3),0);
							GameObject newShoot = (GameObject) Instantiate (shootBall, arrowTransform.position, arrowTransform.rotation);
							arrowTransform.Rotate(0,((n)*3),0);
							Destroy(newShoot, 3.0f);
						}
						audio.Play();
						timelate = Time.timeSinceLevelLoad;
					}
				}else {jumpGui.texture = jumpNormal;shootGui.texture = shootNormal;}
			}}
		if (Input.GetKeyDown(KeyCode.Space)){
			if (transform.position.y >= 3.6f){
				
			}else if (jumpCount <=1 && Time.timeSinceLevelLoad - timelate1 > 0.03f){
				rigidbody.velocity = new Vector3(0,0,0);
				rigidbody.AddForce(Vector3.up*jumpHeight);
				jumpCount ++;
				Debug.DrawLine(this.transform.position,Vector3.up*jumpHeight);
				timelate1 = Time.timeSinceLevelLoad;
			}
		}
		if(Input.GetKeyDown(KeyCode.E)){
			float fireRate = 0.1f;
			if (isShield == player1)fireRate = 0.5f;
			else fireRate = 0.1f;
			if (Time.timeSinceLevelLoad - timelate > fireRate){
				for (int n=0; n<numberOfShoots;n++){
					// Keyboard volleys turn in 6-degree steps, so three shots leave at 0, -6 and
					// -12 degrees; unlike touch shots, they get no three-second lifetime.
					arrowTransform.Rotate(0,((-n)*6),0);
					
					Instantiate (shootBall, arrowTransform.position, arrowTransform.rotation);
					arrowTransform.Rotate(0,((n)*6),0);
					audio.Play();
				}
				timelate = Time.timeSinceLevelLoad;
			}
		}
	}
	public virtual void disableRun(){
		jumpAnimation = false;
	}
	public virtual void playRun(){
		transform.localScale = new Vector3(0.15f,0.15f,0.15f);
		renderer.material.mainTexture = playerRunTex[Mathf.RoundToInt(frame)];
		frame += animationSpeed * Time.deltaTime;
		if (frame <= runSize){
		}else frame = 0;
	}
	public virtual void playJump(){
		transform.localScale = new Vector3(0.1f,0.1f,0.1f);
		// The frame counter is shared with playRun and bounded by runSize, so jumpTex needs at
		// least runSize + 1 textures.
		renderer.material.mainTexture = jumpTex[Mathf.RoundToInt(frame)];
		frame += animationSpeed * Time.deltaTime;
		if (frame <= runSize){
		}else frame = 0;
	}

	
	public virtual void OnTriggerEnter(Collider incoming){
		if (incoming.gameObject.tag == "life"){
			Destroy (incoming.gameObject);
			// The check comes before the increment, so lives top out at 6.
			if (health <=5) health ++;
			Instantiate(explosion, incoming.transform.position, Quaternion.identity);
		}else if (incoming.gameObject.tag == "deathHole"){
			// Setting -1 instead of decrementing makes the next Update start the death sequence
			// whatever lives remain.
			health = -1;
		}else if (incoming.gameObject.tag == "enemy"){
			Instantiate(explosion, this.transform.position, this.transform.rotation);
			Destroy(incoming.gameObject);
			// With the shield active, enemy contact still destroys the enemy but costs no life.
			if (!isShield){
				health --;
				GameObject hurtInstance = (GameObject) Instantiate(hurtPrefab);
				Destroy(hurtInstance,1.0f);
				Debug.Log("hurtIs generated");
			}
		}else if (incoming.gameObject.tag == "bonus"){
			bonuses ++;
			Destroy(incoming.gameObject);
		}
	}
	public virtual void FixedUpdate(){
	}

	public virtual void OnCollisionEnter(Collision incoming){
		if (incoming.gameObject.tag == "enemy"){
			Instantiate(explosion, this.transform.position, this.transform.rotation);
			Destroy(incoming.gameObject);
			if (!isShield){
				health --;
				GameObject hurtInstance = (GameObject) Instantiate(hurtPrefab);
				Destroy(hurtInstance,1.0f);
				Debug.Log("hurtIs generated");
			}
		}else if (incoming.gameObject.tag == "shield"){
			isShield = true;
			// Cancelling first means a second shield pickup restarts the 20-second timer instead
			// of the earlier timer ending it.
			CancelInvoke("shieldOff");
			Invoke("shieldOff",20.0f);
			Destroy(incoming.gameObject);
		}else if (incoming.gameObject.tag == "ground")jumpCount = 0;
	}
	public virtual void restart(){
		CurrentMiniGame.Score = (int)scoreBB.score;
		CurrentMiniGame.FinishLevel();
	}
	public virtual void destroyCollider(){
		this.collider.enabled = false;
	}
	public virtual void deathAnimation(){
		this.rigidbody.AddForce(Vector3.up * jumpHeight*1.2f);
	}
	public virtual void shieldOff(){
		isShield = false;
	}
}

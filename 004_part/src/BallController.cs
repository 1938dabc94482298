using UnityEngine;

[System.Serializable]
public class BallController : MonoBehaviour
{
	public float swerveAmount;	// How much to swerve the ball from side to side

	public GameObject[] glassCrack;	// Goal net damage prefab

	public AudioClip gloveSound;	// Sound to play when ball is hit by virtual glove
	public AudioClip ballSound;		// Sound to play when ball bounces
	public AudioClip glassSound;	// Sound to play when ball hits the goal

	private Transform uiTransform;		// UI Transform
	private UIBallController ballsUIScript; // UI balls script
	private UIMultiplierController multiplierUIScript;	// UI score multiplier script
	private ScoreController scoreControllerScript;	// Score Controller script

	private float randomForce;		// Random sideways force
	private float savedCounter;		// Delay before ball gets destroyed after save

	/// <summary>
	/// Cache components, set random pitch and delays
	/// </summary>
	public void Awake ()
	{
		this.uiTransform = (UnityEngine.Transform)GameObject.Find("UI").GetComponent(typeof(Transform));
		this.ballsUIScript = (UIBallController)GameObject.Find("BallsUI").GetComponent(typeof(UIBallController));
		this.multiplierUIScript = (UIMultiplierController)GameObject.Find("MultiplierBar").GetComponent(typeof(UIMultiplierController));
		this.scoreControllerScript = (ScoreController)GameObject.Find("Score").GetComponent(typeof(ScoreController));

		// A far future time means "not saved"; only a glove touch brings it within reach.
		this.savedCounter = (Time.time + 9999.9f);

		audio.pitch = Random.Range(0.8f, 1.2f);
	}

	/// <summary>
	/// Create random fake swerve force on the ball
	/// </summary>
	public void Start ()
	{
		// Picked once per ball in the range of plus or minus swerveAmount, so each shot curves
		// differently.
		this.randomForce = Random.Range(-swerveAmount, swerveAmount);
	}
	
	/// <summary>
	/// Fake swerve the ball
	/// </summary>
	public void FixedUpdate ()
	{
		// Random force
		rigidbody.AddForce(new Vector3(randomForce, 0, 0));
		// Decays the swerve by 10% per physics step, so it dies out after a few dozen steps.
		randomForce *= 0.9f;
		
		// Spin around y
		Quaternion rot = Quaternion.Euler(new Vector3(0, 1000, 0) *Time.deltaTime);
		// Scaling x keeps the spin mostly about y with only a slight wobble.
		rot.x *= 0.005f;
		rigidbody.MoveRotation(rigidbody.rotation * rot);

		// Reached two seconds after the last glove touch without a goal; removing the collider
		// lets the ball no longer score or bounce.
		if (Time.time > this.savedCounter)
		{
			Destroy(gameObject.collider);
			uiTransform.Find("SavedPlane").animation.Play("animUIDynamicScaleShort");
			scoreControllerScript.AddScore(50);
			multiplierUIScript.SetMultiplier(scoreControllerScript.scoreMultiplier);
			
			// The multiplier is shown before it grows, and it stops at 10.
			if (scoreControllerScript.scoreMultiplier < 10)
				scoreControllerScript.scoreMultiplier = scoreControllerScript.scoreMultiplier + 1;
				
			// Pushed far out again so the save pays only once.
			this.savedCounter = (Time.time + 9999.9f);
		}
	}

	/// <summary>
	/// If the ball hits the goal destroy it, if it hits the gloves or ground play a sound
	/// </summary>
	/// <param name="other">Other</param>
	public void OnCollisionEnter(Collision other)
	{
		if (other.collider.name == "Goal")
		{
			// The crack is placed at the first contact point with x tilted to 270, lying flat on
			// the goal face.
			GameObject crack = (GameObject)Instantiate(glassCrack[Random.Range(0, glassCrack.Length)], other.contacts[0].point, Quaternion.identity);
			Quaternion crackRotation = crack.transform.rotation;
			Vector3 crackAngles = crackRotation.eulerAngles;
			crackAngles.x = 270;
			crackRotation.eulerAngles = crackAngles;
			crack.transform.rotation = crackRotation;
			AudioSource.PlayClipAtPoint(glassSound, transform.position);
			CameraShake.IncreaseMagnitude(2);
			uiTransform.Find("GoalPlane").animation.Play("animUIDynamicScale");
			ballsUIScript.RemoveBall(1);
			// A goal resets the multiplier to 1 and costs one ball.
			scoreControllerScript.scoreMultiplier = 1;
			multiplierUIScript.SetMultiplier(scoreControllerScript.scoreMultiplier);
			if (OptionsManager.isVibration)
				Handheld.Vibrate();
			Destroy(gameObject);
		}
		else if (other.collider.name == "Glove")
		{
			other.gameObject.animation.Play("animGloveWobble");
			
			audio.clip = gloveSound;
			audio.Play();
			
			// Every further glove touch restarts the two second save wait.
			savedCounter = (Time.time + 2.0f);
		}
		else if (other.collider.name == "Ground")
		{
			audio.clip = ballSound;
			audio.pitch = Random.Range(0.8f, 1.2f);
			audio.Play();
		}
	}

	/// <summary>
	/// If the ball goes out of bounds, destroy it
	/// </summary>
	/// <param name="col">Col.</param>
	public void OnTriggerEnter(Collider col)
	{
		if (col.name == "Out")
		{
			uiTransform.Find("OutPlane").animation.Play("animUIDynamicScale");
			Destroy(gameObject);
		}
	}
}

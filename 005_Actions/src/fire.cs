/*
 * Works as a launcher. Starting 3 seconds after start or after the last launch, and while lives
 * remain, it spawns a kinematic bird at the launcher and uses one life. Clicking the launcher's
 * collider grabs the bird, which then follows the mouse up to 4 units away. Releasing throws it
 * away from the pull point. The GameOver animation plays when no Enemy remains, or when the
 * OldShot count has equalled the starting lives for over 5 seconds.
 */
using UnityEngine;
using System;

public class fire : MonoBehaviour {

	public bool isOnFly;
	public GameObject Bird;
	private GameObject BirdCraeted;
	private Vector3 lastKnownPosition;
	private Vector3 velocity2;
	private float time;
	private float gameOverTime;
	private int maxShots;
	private camera cam;

	/// <summary>
	/// Won is true only if no Enemy-tagged object exists at the moment of the call.
	/// </summary>
	private void GameOver () {
		GameObject[] Enemies;
		Enemies = GameObject.FindGameObjectsWithTag("Enemy");
		if(Enemies.Length == 0)
		{
			CurrentMiniGame.Won = true;
		}
		else
		{
			CurrentMiniGame.Won = false;
		}
		CurrentMiniGame.Finished = true;
	}

	
	void Start () {
		ProfilePrefs.SetInt("isInPlay", 0);
		time = Time.time;
		// Captured before any bird spawns, so it equals the starting life count.
		maxShots = CurrentMiniGame.Lives;
	}
	
	void Update () {
		GameObject[] Enemies;
		Enemies = GameObject.FindGameObjectsWithTag("Enemy");
		if (Enemies.Length == 0 && !animation.IsPlaying("GameOver")) {
			animation.Play("GameOver");
		}

		GameObject[] ShotsOld;
		ShotsOld = GameObject.FindGameObjectsWithTag("OldShot");
		if (ShotsOld.Length == maxShots) {
			// Zero means the wait has not started; the first frame with all shots old records the
			// time.
			if (gameOverTime == 0) {
				gameOverTime = Time.time;
			}
			else if (Time.time - gameOverTime > 5 && !animation.IsPlaying("GameOver")) {
				animation.Play("GameOver");
			}
		}
		// BirdCraeted is null when no bird is waiting; time is reset on each launch.
		if(BirdCraeted == null && (Time.time - time) > 3.0 && CurrentMiniGame.Lives > 0)
		{
			BirdCraeted = Instantiate(Bird, transform.position, Quaternion.identity) as GameObject;
			// This keeps the bird from colliding with the launcher it spawns inside.
			Physics.IgnoreCollision(BirdCraeted.collider, GetComponent<Collider>()); 
			BirdCraeted.rigidbody.isKinematic = true;
			CurrentMiniGame.Lives -= 1;
		}
		bool left = Input.GetButton("Fire1");
		if (!isOnFly)
		{
			if(left && BirdCraeted != null)
            {
				Ray ray;
				RaycastHit hit;
				ray = Camera.main.ScreenPointToRay(Input.mousePosition);
				// The grab starts only if the ray hits this launcher's own collider within 1000
				// units.
				if(collider.Raycast(ray, out hit, 1000))
				{
					isOnFly = true;
				}
            }
			if(!isOnFly) {
				// While nothing is grabbed, UpdateAfterFire is called on every frame; the camera
				// is found by tag only once.
				if(cam == null) {
					cam = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<camera>();
				}
				if(cam != null) {
					cam.UpdateAfterFire();
				}
			}
		}
		else if(left)
		{
			// The negated z of this point is used as the depth when mapping the mouse into the
			// world.
			Vector3 positionBallZ = Camera.main.ScreenToWorldPoint(new Vector3(0f, 0f, 0f));
            lastKnownPosition = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, -positionBallZ.z));
			Vector3 vector = transform.position - lastKnownPosition;
			vector.Normalize();
			// The pull is capped at 4 units from the launcher.
			float distance = Mathf.Min(Vector3.Distance(transform.position, lastKnownPosition), 4);
		    BirdCraeted.transform.position = transform.position + vector * -distance;
		}
		else
		{
			Vector3 vector = transform.position - lastKnownPosition;
			BirdCraeted.transform.position = transform.position;
			// Speed is 15 times the pull, capped at 2. For example, a 3-unit pull gives 30 in the
			// direction from the last mouse point toward the launcher.
			float distance = Mathf.Min(Vector3.Distance(transform.position, lastKnownPosition), 2);
			BirdCraeted.rigidbody.isKinematic = false;
			vector.Normalize();
			BirdCraeted.rigidbody.velocity = vector * 15 * (float) distance;
			isOnFly = false;
		    BirdCraeted.tag = "Shot";
			// Clearing the reference lets the spawn check create the next bird 3 seconds later.
			BirdCraeted = null;
			time = Time.time;
			audio.Play();
		} 
	}
}

/*
 * Spawns one ball per spawn point and lets up to three players aim on key press and shoot on
 * release. The four private arrays are parallel and indexed by spawn point; pos, BallParents and
 * Players must each have at least as many entries as pos. A shot unparents the ball, turns on
 * gravity, launches it, and schedules its destruction after destroyTime. After half that time a
 * new ball is spawned at the same spot. Set and Shoot take the index as a string and then follow
 * the same path as the keyboard keys.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

public class BasketballPlayer : MonoBehaviour {
	
	/// <summary>
	/// Launch velocity components in this object's local space; ReleaseBall converts them to world
	/// space with TransformDirection.
	/// </summary>
	private float yVel = 4;
	private float zVel = -3;
	/// <summary>
	/// Lifetime of a released ball in seconds. ProcessShoot respawns after half of it, so with 2
	/// the new ball appears after 1 second while the old one lives one more second.
	/// </summary>
	private float destroyTime = 2;
	
	public Object Ball;
	public Transform[] pos;
	
	private GameObject[] Balls;
	private Transform[] BallTransforms;
	private Rigidbody[] BallRigidBodies;
	/// <summary>
	/// True while a ball is held at that spot. It is false from release until MakeBall runs, which
	/// blocks a second shot with no ball.
	/// </summary>
	private bool[] CanControl;
	

	public Transform[] BallParents;
	
	/// <summary>
	/// Cleared for the length of a shot coroutine, but only Set and Shoot check it.
	/// </summary>
	private bool enableBall = true;
	
	//Common Parameters
	public GameObject[] Players;

    private bool KeyboardControl;

    public GameObject[] MobileControls;

    public AudioClip FireSound;

    void Start() {
        MakeBalls();
    }
	
	
	void Update() {
        //If Timer out
        if (Basketball_GameManager.TimeLeft <= 0 || CurrentMiniGame.Finished)
            return;

        // Keypad1 to Keypad3 map to indices 0 to 2. Key down plays the aim animation and key up
        // shoots.
        if (Input.GetKeyDown(KeyCode.Keypad1) && CanControl[0]) {
            ProcessSet(0);
        }
        else if (Input.GetKeyUp(KeyCode.Keypad1) && CanControl[0]) {
            StartCoroutine(ProcessShoot(0));
        }
        if (Input.GetKeyDown(KeyCode.Keypad2) && CanControl[1]) {
            ProcessSet(1);
        }
        else if (Input.GetKeyUp(KeyCode.Keypad2) && CanControl[1]) {
            StartCoroutine(ProcessShoot(1));
        }
        if (Input.GetKeyDown(KeyCode.Keypad3) && CanControl[2]) {
            ProcessSet(2);
        }
        else if (Input.GetKeyUp(KeyCode.Keypad3) && CanControl[2]) {
            StartCoroutine(ProcessShoot(2));
        }
	}

	void MakeBalls() {
		int count = pos.Length;
		// Array sizes come from the number of spawn points.
		AssignTemp(count);
		
		for(int i = 0; i<count;i++ ) {
			MakeBall(i);
		}
	}
	
	void AssignTemp(int count) {
		Balls = new GameObject[count];
		BallTransforms = new Transform[count];
		BallRigidBodies = new Rigidbody[count];
		
		CanControl = new bool[count];
	}

	void Set(string index) {
        if (!enableBall || Basketball_GameManager.TimeLeft <= 0 || CurrentMiniGame.Finished)
			return;

        // int.Parse throws FormatException if the string is not a whole number.
        int I = int.Parse(index);
		ProcessSet(I);
	}
	
	void Shoot(string index) {
        if (!enableBall || Basketball_GameManager.TimeLeft <= 0 || CurrentMiniGame.Finished)
			return;

        int I = int.Parse(index);
		StartCoroutine(ProcessShoot(I));
	}
	
	void ProcessSet(int index) {
		Debug.Log(index);
		// PlayQueued starts the clip after the one now playing, rather than cutting it off.
		Players[index].animation.PlayQueued("aim");
	}
	
	IEnumerator ProcessShoot(int index) {
		enableBall = false;

        Players[index].animation.PlayQueued("fire");
		ReleaseBall(index);
		
		// The released ball is still alive when the replacement is spawned.
		yield return new WaitForSeconds(destroyTime / 2f);
		MakeBall(index);
		
		Players[index].animation.PlayQueued("idle");
		enableBall = true;
	}
	
	
	void MakeBall(int i) {
		// The ball is created at the spawn point and then parented to BallParents[i], so it
		// follows that transform until it is released.
		Balls[i] = (GameObject)Object.Instantiate(Ball, pos[i].position, pos[i].rotation);
		BallRigidBodies[i] = Balls[i].GetComponent<Rigidbody>();
		BallTransforms[i] = Balls[i].transform;
		BallTransforms[i].parent = BallParents[i];
		
		CanControl[i] = true;
	}
	
	void ReleaseBall(int index) {
		// Unparenting lets physics move the ball on its own.
		BallTransforms[index].parent = null;
		BallRigidBodies[index].useGravity = true;
		// Because the direction is rotated by this object, the throw follows the way the player
		// faces.
		BallRigidBodies[index].velocity = transform.TransformDirection(0,yVel, zVel);

        if (FireSound)
            audio.PlayOneShot(FireSound);

		CanControl[index] = false;
		// When the ball is destroyed, Basketball_Ball.OnDestroy resets the hit streak if the ball
		// never scored.
		Destroy(Balls[index], destroyTime);
		
		Debug.Log("Balls :" + Balls.Length);
	}
		
	void SetState(GameObject[] Objects, bool state) {
		foreach(GameObject OBJ in Objects) {
			OBJ.SetActiveRecursively(state);
		}
	}
}

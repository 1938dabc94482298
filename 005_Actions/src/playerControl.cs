/*
 * Moves a character controller from joystick input each frame. The input picks idle, walking or
 * running, which sets speed and the animation; sideways input turns the character and forward
 * input drives it along its facing, with gravity and jumping vertically. Update runs the steps in
 * a fixed order, as each reads what the one before wrote.
 */
using UnityEngine;

public class playerControl : MonoBehaviour {
	public GameObject Player;
	public float Speed, JumpSpeed, Gravity;
	private float currentSpeed, currentVerticalSpeed;

	public string ___________________;

	public string ____________________;
	private Vector3 currentPosition, moveVector;

	public Joystick MoveJoystick;
	public float InputSensitivity;
	private float x_input, z_input;
	private bool jump, accelerate;

	private CharacterController characterController;
	private state currentState;
	private Transform thisTransform;
	private float currentWidth, currentHeight;
	private float widthScale, heightScale;

	void Awake () {
		characterController = GetComponent("CharacterController") as CharacterController;
		thisTransform = gameObject.transform;
	}

	void Start () {
		// Throw sits on a higher layer with additive blending, so it plays over the idle, walk and
		// run cross-fades instead of replacing them, and holds its last frame.
		Player.animation["Throw"].layer = 2;
		Player.animation["Throw"].blendMode = AnimationBlendMode.Additive;
		Player.animation["Throw"].wrapMode = WrapMode.ClampForever;
		Player.animation["Throw"].weight = 1.0f;
	}

	void Update () {
		bt_getInput ();
		bt_updateState ();
		bt_updateSpeed ();
		bt_playAnimation ();
		bt_playerOrient ();
		bt_calculateMoveVector ();
		characterController.Move (moveVector * Time.deltaTime);
		currentPosition = thisTransform.position;
	}

	void bt_getInput () {


		bt_getMobileInput ();
	}

	void bt_getPCInput () {
		x_input = Input.GetAxis ("Horizontal");
		z_input = Input.GetAxis ("Vertical");
		accelerate = Input.GetKey (KeyCode.LeftShift);
		jump = Input.GetKey (KeyCode.Space);
	}

	void bt_getMobileInput () {
		Vector2 result = MoveJoystick.position;
		x_input = result.x;
		z_input = result.y;
		// Only positive deflection counts: (0.96, 0) runs but (-0.96, 0) walks.
		if (x_input >= 0.95f || z_input >= 0.95f) {
			accelerate = true;
		}
		else {
			accelerate = false;
		}
	}

	void bt_updateState () {
		if (Mathf.Abs (x_input) > InputSensitivity || Mathf.Abs (z_input) > InputSensitivity) {
			currentState = state.walking;
			if (accelerate) {
				currentState = state.running;
			}
		}
		else {
			currentState = state.idle;
		}
	}

	void bt_updateSpeed () {
		if (currentState == state.idle) {
			currentSpeed = 0;
		}
		else if (currentState == state.running) {
			currentSpeed = Speed * 2;
		}
		else {
			currentSpeed = Speed;
		}
		
		
		// Vertical speed carries over from last frame's move vector and falls by Gravity per
		// second, e.g. 0 becomes -0.4 with Gravity 20 and a 0.02 s frame.
		currentVerticalSpeed = moveVector.y -= Gravity * Time.deltaTime;
		// While grounded, downward speed is held at -1 so the controller keeps pressing into the
		// ground and isGrounded stays true.
		if (characterController.isGrounded && currentVerticalSpeed < -1) {
			currentVerticalSpeed = -1.0f;
		}
		currentVerticalSpeed = Mathf.Clamp (currentVerticalSpeed, -Gravity * 2, JumpSpeed);
		if (characterController.isGrounded && jump) {
			currentVerticalSpeed = JumpSpeed;
		}
		// With Speed 4, walking ends at 3 and running at 6.
		currentSpeed *= 0.75f;
	}

	void bt_playerOrient () {
		if (characterController.isGrounded) {
			// Turn rate in degrees per second is x input times speed times 20, e.g. 1 × 3 × 20 =
			// 60; idle speed is 0, so it never turns then.
			thisTransform.Rotate (0f, x_input * Time.deltaTime * currentSpeed * 20, 0f );
		} 
	}

	void bt_calculateMoveVector () {
		// Only forward input moves the body; sideways input only turns it.
		moveVector = new Vector3 (0, 0, z_input);
		moveVector = thisTransform.TransformDirection (moveVector);
		if (moveVector.magnitude > 1) {
			moveVector = Vector3.Normalize(moveVector);
		}
		moveVector *= currentSpeed;
		moveVector = new Vector3 (moveVector.x, currentVerticalSpeed, moveVector.z);
	}

	void bt_playAnimation () {
		if (currentState == state.idle) {
			Player.animation.CrossFade ("Idle");
		}
		else if (currentState == state.walking) {
			Player.animation.CrossFade ("Walk");
		}
		else if (currentState == state.running) {
			Player.animation.CrossFade ("Run");
		}
	}

	enum state {
		idle,
		walking,
		running
	}
}

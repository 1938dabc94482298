/*
 * Drives a character from joystick input by choosing states on an animation state machine each
 * frame, then moves the CharacterController in LateUpdate. Update goes through phonePlayerAnimate,
 * which sets stepSize and the state; LateUpdate reads that stepSize for gravity, jump and forward
 * movement and passes it to the camera manager. While mounted to a rope, the character is pinned
 * to ropeLocator instead. Start must run first, since it caches the state machine, controller,
 * camera manager and jump locater.
 */
using UnityEngine;

public class playerControlScript : MonoBehaviour, Mixamo.TransitionHandler
{
	Vector3 lMouseDownPos, crntMouseMovePos, lMouseMovePos, lMousePosDelta;
	float lPlayerSpeed;
	float lPlayerOrientation;
	bool mMoveMode;
	bool mMouseDown;
	bool mJumping = false;

	float mlastDownTime;
	GameObject mRope;
	
	Rect mJumpBtnRect = new Rect(50, 50, 80, 80);
	
	public Camera mCameraViewObject;

	public bool ShowGUIKey = true;
	public float turnDegrees = 90.0f;
	bool gravity = true;
	public jumpLocater jl;

	/// <summary>
	/// Each LateUpdate multiplies this by 0.9, so a set force fades over frames.
	/// </summary>
	public Vector3 jumpForce = Vector3.zero;
	cameraMan cm;

	string[] keys = new string[]{
		"W", "Forward",
		"A", "Turn Left",
		"D", "Turn Right",
		"Space","Jump",
		"Shift","Run",
	};
	
	
	public Rect joyRect;
	public Rect baseRect;
	public GameObject inputCamera;

	public GameObject ropeLocator;

	int turnDirection; 

	AnimationStateMachine asm;
	AnimationStateMachine.RootMotionResult result;
	CharacterController controller;
	
	float joyStickSens = 1.0f;
	public float mousePanSpeed = 1.0f;
	public Transform aimObject;
	
	float panVelocity;
	float lastMouseX, rlastMouseX;
	bool mousePanDown;
	public GUIText gtext;
	public bool runMode;
	float panAxis = 0;
	/// <summary>
	/// stepSize is forward speed per second chosen by input: 3 walk, 8 run, -3 walk back, 0 idle.
	/// </summary>
	float angleOffset, stepSize;
	
	public bool CanTransitionTo(string guard, string source, string destination)
	{
		return true;
	}
	
	public string[] KeyControls()
	{
		return keys;
	}
	
	AnimationStateMachine GetASM() // the main asm component
	{					  
		return GetComponent<AnimationStateMachine>();
	}
	

	
	/// <summary>
	/// A non-null rope makes LateUpdate pin the character to ropeLocator; walking back, jumping and
	/// OnExitRope clear it.
	/// </summary>
	public GameObject MountedToRope
	{
		get { return mRope; }
		set
		{
			changeView (value);
			mRope = value;
		}
	}
	
	void changeView(GameObject rope)
	{
	}
	
	/// <summary>
	/// Only the first rope is taken while mounted; ropeLocator is reparented to the rope's origin
	/// so it follows the rope.
	/// </summary>
	public void OnEnterRope(GameObject rope)
	{
		if (MountedToRope == null)
		{
			ropeLocator.transform.parent = rope.transform;
			ropeLocator.transform.localPosition = Vector3.zero;
			
			MountedToRope = rope;
		}
	}
	
	public void OnExitRope(GameObject rope)
	{
		ropeLocator.transform.parent = transform;
		MountedToRope = null;
	}
	
	void Start() 
	{
		GetASM().SetTransitionHandler(this);

		controller = GetComponent<CharacterController>();
		asm = GetASM();
		lMouseDownPos = lMouseMovePos = crntMouseMovePos = Input.mousePosition;
		lMousePosDelta = new Vector3(0.0f, 0.0f, 0.0f);
		
		// Mirrors the button offset to the bottom-right corner: on 1920x1080, x becomes 1790 and y
		// becomes 950.
		mJumpBtnRect.x = Screen.width - mJumpBtnRect.x - mJumpBtnRect.width;
		mJumpBtnRect.y = Screen.height - mJumpBtnRect.y - mJumpBtnRect.height;

		if (ropeLocator != null)
		{
			ropeLocator.transform.parent = transform;
			ropeLocator.transform.localPosition = Vector3.zero;
		}

		// The update methods dereference cm and jl, so the scene must contain both.
		cm = FindObjectOfType(typeof(cameraMan)) as cameraMan;
		jl = FindObjectOfType(typeof(jumpLocater)) as jumpLocater;

	}
	
	bool checkIfNGUI()
	{				
		return false;
	}
	
	void OnGUI() 
	{
		if (ShowGUIKey)
		{
			GUILayout.BeginVertical(GUILayout.ExpandWidth(true));
			GUILayout.Label("Key Options:");
			
			for(int ia=0; ia<keys.Length; ia+=2)
				GUILayout.Label(keys[ia] + " - " + keys[ia+1]);

			GUILayout.EndVertical();
		}

		checkIfNGUI();
	}
	
	
	// point = unity_coordinates
	bool pntInRect(Rect rect, Vector2 point)
	{
		// Flips y because mouse coordinates start at the screen's bottom while GUI rects start at
		// its top.
		point.y = Screen.height - point.y;
		return rect.Contains(point);	
	}
	
	void Update()
	{
		phonePlayerMove();
	}

	void phonePlayerAnimate()
	{
		Vector2 vz = Vector2.zero;
		float autoMove = 0;
		if(JoyStick.getForceActive("mouseForce", ref vz))
		{
			float distX = Input.mousePosition.x - rlastMouseX;
			autoMove = Input.mousePosition.x - lastMouseX;
			
			if(mousePanDown == false)
			{	
				lastMouseX = Input.mousePosition.x;
				rlastMouseX = Input.mousePosition.x;
				mousePanDown = true;
			}
			
			float actDist = Mathf.Abs(autoMove) - Mathf.Abs(lastMouseX - rlastMouseX);
			if(actDist < 0)
			{
				if(Mathf.Abs(distX) > 10)
				{
					lastMouseX = Input.mousePosition.x;
					rlastMouseX = Input.mousePosition.x;
				}
				autoMove = 0;
			}
			else rlastMouseX = Input.mousePosition.x;
		}
		else mousePanDown = false;
		
		// Joystick x within 0.1 of zero is a dead zone; otherwise it becomes a turn rate scaled by
		// frame time.
		panVelocity = Mathf.Abs(vz.x) > 0.1 ? vz.x * joyStickSens : 0f;
		transform.RotateAround(Vector3.up , panVelocity * Time.deltaTime);
		
		var distY = vz.magnitude;
		
		//---------------------------------------------------------------------------
		
		stepSize = 0;
		// Any nonzero z on the Run input selects running.
		runMode = (JoyStick.getForceInput("Run").z == 0) ? false : true;
		// Jumping takes priority over walking back, which takes priority over moving forward.
		if(jl.Jumping)
		{
			MountedToRope = null;
				asm.ChangeState("jump");
				asm.Graph.ControlParams["jump_speed"] = 1.0f;
			
		}
		else if(vz.y < -0.1f)
		{
			MountedToRope = null;
			
				asm.ChangeState("WalkBack");
				asm.Graph.ControlParams["WalkBack_speed"] = 1.0f;
				stepSize = -3;
		}
		else if(distY > 0.1f)
		{
			if(runMode == false)
			{												// move at normal speed
				// Walking cross-fades ctrl_move up and running cross-fades it down, by a 0.3 step.
				asm.ControlWeights["ctrl_move"] = Mixamo.Util.CrossFadeUp(asm.ControlWeights["ctrl_move"], .3f);
				stepSize = 3f;
			}
			else
			{	asm.ControlWeights["ctrl_move"] = Mixamo.Util.CrossFadeDown(asm.ControlWeights["ctrl_move"], .3f);
				stepSize = 8f;
			}
			
			asm.ChangeState("move");
		}
		else
		{
			asm.ChangeState("idle");
		}
		
		//---------------------------------------------------------------------------
	}

	#region Friendly PC Device Ports
	void phonePlayerMove()
	{
		phonePlayerAnimate();
	}
	#endregion Friendly PC Device Ports 
	#region Windows Only
	// WINDOWS MOVE
	void winPlayerMove()
	{
		mJumping = false;
		bool mInGUI = checkIfNGUI();
		
		if(mInGUI && mMouseDown == false)
			return;
		
		if (Input.GetMouseButton(1) && !mJumping)
		{
			float x = Input.GetAxis("Mouse X");
			if (x != 0)
			{
				if (x > 0)
				{
					panAxis = turnDirection + 1;
				}
				else 
				{
					panAxis = turnDirection - 1;
				}
			}
			else
				panAxis = turnDirection;
			
			crntMouseMovePos = Input.mousePosition;
			
			if( (pntInRect(mJumpBtnRect, crntMouseMovePos)) )
			{		
				mJumping = true;
			}
		}
		else
		{
			panAxis = turnDirection;
		}
		
		angleOffset = Mathf.SmoothStep(angleOffset, panAxis * mousePanSpeed * 100f, 50.0f);
		
		Quaternion q = transform.rotation * Quaternion.AngleAxis(angleOffset * Time.deltaTime, transform.up);
		
		transform.rotation = q;
		
		if(Input.GetKey(KeyCode.DownArrow) || Input.GetKey(KeyCode.S))		
		{
			MountedToRope = null;
			
			asm.ChangeState("WalkBack");
			asm.Graph.ControlParams["WalkBack_speed"] = 1.0f;
			stepSize = -3;
			
		}
		else if(jl.Jumping)
		{
			MountedToRope = null;
			
			asm.ChangeState("jump");
			asm.Graph.ControlParams["jump_speed"] = 1.0f;
			
		}
		else if(Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.UpArrow))
		{	
			if(Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift))
			{
				stepSize = 8f;
				asm.ControlWeights["ctrl_move"] = Mixamo.Util.CrossFadeDown(asm.ControlWeights["ctrl_move"], .3f);
			}
			else
			{
				stepSize = 3f;
				asm.ControlWeights["ctrl_move"] = Mixamo.Util.CrossFadeUp(asm.ControlWeights["ctrl_move"], .3f);
			}
			
			asm.ChangeState("move");
			
		}
		else
		{
			if (!mMouseDown)
			{
				asm.ChangeState("idle");
			}
			stepSize = 0;
		}
		
		if (Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.LeftArrow))
		{
			turnDirection = -1;					// turnleft
		}
		else if (Input.GetKey(KeyCode.D) || Input.GetKey(KeyCode.RightArrow))
		{
			turnDirection = 1;					// turnright
		}
		else
		{
			turnDirection = 0;
		}		
		
	}
	#endregion Windows Only

	void LateUpdate()
	{

		if (controller != null)
		{
			
			
			result = asm.GetRootMotion();
			
			// On a rope the character copies ropeLocator's position and faces world back, ignoring
			// root motion and gravity.
			if (MountedToRope != null)
			{
				transform.position = ropeLocator.transform.position;
				transform.forward = Vector3.back;
			}
			else if (result != null)
			{	
				float stepSize2 = stepSize;
				
				// Gravity and forward stepping stop whenever the machine is in, or heading to,
				// jump, or the jump locater reports a jump.
				if (asm.GetCurrentDestinationState() != "jump" && 
				    asm.GetCurrentState() != "jump" && 
				    !jl.Jumping)
				{
					gravity = true;
				}
				else
				{
					stepSize2 = 0;
					gravity = false;
				}
				
				jl.stepSize = stepSize;
				
				// The gravity step is 9.8 times frame time downward, about 0.163 units at 60 fps,
				// minus jumpForce.
				Vector3 pAddJumpSpeed = Vector3.up * -9.8f * Time.deltaTime - jumpForce;
				
				jumpForce *= .9f;
				
				// A playerInSpace value above 0.5 also cancels forward stepping.
				if(jl.playerInSpace() > .5f)
					stepSize2 = 0;
				
				// The forward term is stepSize2 times frame time, so running at 8 and 60 fps moves
				// about 0.133 units.
				controller.Move(( gravity == true ? (pAddJumpSpeed) : (Vector3.zero + jumpForce)) + 
				                (controller.transform.forward * stepSize2 * Time.deltaTime));
			}
		}
		
		// The camera gets 1 while jumping, otherwise stepSize, including -3 when walking back.
		cm.iUpdate ( jl.Jumping ? 1.0f : stepSize);
	}
}

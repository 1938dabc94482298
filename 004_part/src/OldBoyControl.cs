/*
 * Drives a character lifted by a stack of balloons. Update reads the Up and Down flags; each flag
 * adds or removes one balloon and changes the body's velocity and animation. ControlBall limits
 * how often this happens: Update clears it and the MakeBall coroutine restores it after half a
 * second. BallHealth counts down as balloons are added and back up as they are removed, and it
 * chooses which fireBall prefab to spawn or which named clone to destroy. Trigger callbacks push
 * the character toward target and take lives, and when lives or balloons run out the character
 * falls under gravity and its companion components are destroyed.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class OldBoyControl : MonoBehaviour
{
	/// <summary>
	/// Balloon prefabs indexed by changeObj; the Up path reads indices 0 through 9, so the array
	/// needs at least ten entries.
	/// </summary>
	public GameObject[] fireBall;
	public int changeObj ;
	public Transform BallPoint ;
	/// <summary>
	/// Lets one Up or Down action through at a time; Update clears it and MakeBall sets it back
	/// after 0.5 seconds.
	/// </summary>
	public bool ControlBall = true ;
	/// <summary>
	/// Balloons still available to add: Up needs it above zero and lowers it by one, Down needs it
	/// at most 9 and raises it by one, so a start inside 0..10 keeps it inside that range.
	/// </summary>
	public int BallHealth ;
	/// <summary>
	/// Horizontal and vertical velocity for Up; each Up adds 3 and 2, each Down subtracts 3 and 2,
	/// and Down uses only the horizontal part.
	/// </summary>
	public float SpeedBalloon = 10.0f;
	public float SpeedBalloonHight = 10.0f;
	/// <summary>
	/// Base multiplier for the playback speed of every animation set below.
	/// </summary>
	public float speed = 10.0f;
	private Vector3 velocity = Vector3.zero;
	private bool Up;
	private bool Down;

	/// <summary>
	/// Point that pushes and bird hits move the character toward, by one Lerp step per trigger.
	/// </summary>
	public Transform target ;
	public float smoothpush = 5;
	public GameObject PushParticle ;
	public GameObject PushSound ;
	public int OldBoyHealth ;
	public Transform OldBallsExplode ;
	public Transform TextDead ;
	public GameObject AddBallEfx ;
	public GameObject FallingEfx ;
	/// <summary>
	/// Half the screen size in pixels, set in Start; a touch whose y is above this value counts as
	/// Up.
	/// </summary>
	private Vector3 ScreenCenter = Vector3.zero;
	
	public virtual void Start () 
	{
		animation.Play ("idle",PlayMode.StopAll);
		
		// Screen.width and Screen.height are ints, so the halving truncates; for example, a height
		// of 1921 gives 960.
		ScreenCenter = new Vector3 ((Screen.width / 2), (Screen.height / 2), 0);
	}
	
	/// <summary>
	/// Called at the top of every Update; its body is empty here, so Up and Down change only
	/// through the fly handlers, processMobileInput, processPCInput or an override.
	/// </summary>
	public virtual void ProcessInput ()
	{
	
	}
	
	public virtual void processMobileInput ()
	{
		
		// Only the Began phase of the first touch changes the flags. The else pairs with the
		// position test, so a touch at or below mid-screen selects Down. While no touch begins,
		// both flags keep their previous values.
		if (Input.touchCount > 0)
			if (Input.GetTouch(0).phase == TouchPhase.Began)
				if (Input.GetTouch(0).position.y > ScreenCenter.y )
				{
					Up = true;
					Down = false;
				}
				else
				{
					Up = false;
					Down = true;
				}
	}
    
    /// <summary>
    /// Press handlers set one direction and clear the other, and release handlers clear both, so
    /// holding Up repeats an add every 0.5 s for as long as ControlBall and BallHealth allow it.
    /// </summary>
    public virtual void flyUpPressed()
    {
        Up = true;
        Down = false;
    } 
    
    public virtual void flyUpReleased()
    {
        Up = false;
        Down = false;
    }
    
    public virtual void flyDownPressed()
    {
        Up = false;
        Down = true;
    } 
    
    public virtual void flyDownReleased()
    {
        Up = false;
        Down = false;
    }
	
	/// <summary>
	/// GetKeyDown is true only in the frame the key goes down, so each flag lasts a single frame
	/// and one press gives at most one action.
	/// </summary>
	public virtual void processPCInput ()
	{
		if (Input.GetKeyDown (KeyCode.UpArrow) )
			Up = true;
		else  
			Up = false;
	    
		if (Input.GetKeyDown (KeyCode.DownArrow) )
		 	Down = true;
		else  
			Down = false;
	}
  
	public virtual void Update()
	{
		ProcessInput ();
		
		// Up path: start the cooldown, spend one balloon, speed up, then spawn fireBall[9 -
		// BallHealth] with the up animation at speed times 0.2 per balloon used. Example:
		// BallHealth 10 becomes 9 and SpeedBalloon 10 and height 10 become 13 and 12, so index 0
		// spawns with velocity (13,12,0) and the animation runs at speed*0.2.
		if (Up && BallHealth > 0 && ControlBall==true) 
		{
			// StartCoroutine runs MakeBall up to its first yield right away, so the effect spawns
			// this frame and ControlBall turns true again 0.5 s later.
			StartCoroutine(MakeBall());
			ControlBall = false ;
			--BallHealth;
			
			SpeedBalloon += 3 ;
			SpeedBalloonHight += 2 ;	
	
	//----------------------------UP-------------------------			
	//--------------------------black--------------------
		if (BallHealth == 9) 
		{
			changeObj = 0 ;
			animation.CrossFade ("up");
			animation["up"].speed = speed*0.2f;
			rigidbody.velocity = new Vector3(SpeedBalloon,SpeedBalloonHight,0);
			
			GameObject Ball = Instantiate (fireBall[changeObj], transform.position, transform.rotation) as GameObject;
		 }
	//----------------------blue-----------------------		
		if (BallHealth == 8) 
		{
			changeObj = 1 ;
			animation.CrossFade ("up");
			animation["up"].speed = speed*0.4f;
			rigidbody.velocity = new Vector3(SpeedBalloon,SpeedBalloonHight,0);
			
			GameObject Ball = Instantiate (fireBall[changeObj], transform.position, transform.rotation) as GameObject;
		}
	//---------------------green------------------------		
		if (BallHealth == 7) 
		{
			changeObj = 2 ;
			animation.CrossFade ("up");
			animation["up"].speed = speed*0.6f;
			rigidbody.velocity = new Vector3(SpeedBalloon,SpeedBalloonHight,0);
			
			GameObject Ball = Instantiate (fireBall[changeObj], transform.position, transform.rotation) as GameObject;
		}
	//--------------------grey---------------------------		
		if (BallHealth == 6) 
		{
			changeObj = 3 ;
			animation.CrossFade ("up");
			animation["up"].speed = speed*0.8f;
			rigidbody.velocity = new Vector3(SpeedBalloon,SpeedBalloonHight,0);
			
			GameObject Ball = Instantiate (fireBall[changeObj], transform.position, transform.rotation) as GameObject;
		}
	//------------------yellow-----------------------		
		if (BallHealth == 5) 
		{
			changeObj = 4 ;
			animation.CrossFade ("up");
			animation["up"].speed = speed*1.0f;
			rigidbody.velocity = new Vector3(SpeedBalloon,SpeedBalloonHight,0);
			
			GameObject Ball = Instantiate (fireBall[changeObj], transform.position, transform.rotation) as GameObject;
		}
	//------------------red-------------------------		
		if (BallHealth == 4) 
		{
			changeObj = 5 ;
			animation.CrossFade ("up");
			animation["up"].speed = speed*1.2f;
			rigidbody.velocity = new Vector3(SpeedBalloon,SpeedBalloonHight,0);
			
			GameObject Ball = Instantiate (fireBall[changeObj], transform.position, transform.rotation) as GameObject;
		}
	//----------------------orange--------------------	
		if (BallHealth == 3) 
		{
			changeObj = 6 ;
			animation.CrossFade ("up");
			animation["up"].speed = speed*1.4f;
			rigidbody.velocity = new Vector3(SpeedBalloon,SpeedBalloonHight,0);
			
			GameObject Ball = Instantiate (fireBall[changeObj], transform.position, transform.rotation) as GameObject;
		}
	//--------------------Royal-----------------		
		if (BallHealth == 2) 
		{
			changeObj = 7 ;
			animation.CrossFade ("up");
			animation["up"].speed = speed*1.6f;
			rigidbody.velocity = new Vector3(SpeedBalloon,SpeedBalloonHight,0);
			
			GameObject Ball = Instantiate (fireBall[changeObj], transform.position, transform.rotation) as GameObject;
		}
	//------------------violet------------------------		
		if (BallHealth == 1) 
		{
			changeObj = 8 ;
			animation.CrossFade ("up");
			animation["up"].speed = speed*1.8f;
			rigidbody.velocity = new Vector3(SpeedBalloon,SpeedBalloonHight,0);
			
			GameObject Ball = Instantiate (fireBall[changeObj], transform.position, transform.rotation) as GameObject;
		}
	//-----------------------white----------------------		
		if (BallHealth == 0) 
		{
			changeObj = 9 ;
			animation.CrossFade ("up");
			animation["up"].speed = speed*2.0f;
			rigidbody.velocity = new Vector3(SpeedBalloon,SpeedBalloonHight,0);
			
			GameObject Ball = Instantiate (fireBall[changeObj], transform.position, transform.rotation) as GameObject;
		}
		}
		
//----------------------------- DOWN----------------------
		if (Down && BallHealth <= 9 && ControlBall==true) 
		{
			StartCoroutine(MakeBall());
			ControlBall = false ;
			SpeedBalloon -= 3 ;
			SpeedBalloonHight -= 2 ;	
//-------------------------black-----------------------
		if (BallHealth == 9) 
		{
			// With 9, the last balloon goes: all named clones are removed, gravity and a mass of 5
			// take over, and this and the sibling components are destroyed. Destroy takes effect
			// only after the current frame's update, so the second block for 9 below still runs
			// and sets the count to 10.
			Destroy (GameObject.Find ("BallonsBlack(Clone)"));
			Destroy (GameObject.Find ("BallonsBlue(Clone)"));
			Destroy (GameObject.Find ("BallonsGreen(Clone)"));
			Destroy (GameObject.Find ("BallonsGrey(Clone)"));
			Destroy (GameObject.Find ("BallonsOrange(Clone)"));
			Destroy (GameObject.Find ("BallonsRed(Clone)"));
			Destroy (GameObject.Find ("BallonsRoyal(Clone)"));
			Destroy (GameObject.Find ("BallonsViolet(Clone)"));
			Destroy (GameObject.Find ("BallonsWhite(Clone)"));
			Destroy (GameObject.Find ("BallonsYellow(Clone)"));
			
			((Rigidbody)transform.GetComponent(typeof(Rigidbody))).useGravity = true;
			rigidbody.mass = 5.0f;
			
			Destroy (this.GetComponent(typeof(OldBoyControl)));
			Destroy (this.GetComponent(typeof(BallonPush)));
			Destroy (this.GetComponent(typeof(OldBoyLifes)));
			Destroy (this.GetComponent(typeof(OldBoyGuiLife)));
			Destroy (this.GetComponent(typeof(ScoreGemGui)));
			Destroy (this.GetComponent(typeof(BallonPushUp)));
		}
	//-----------------------------blue------------------
		if (BallHealth == 9) 
		{
			// GameObject.Find returns a single active object with that name, so each Down removes
			// one clone even if several share the name.
			Destroy (GameObject.Find ("BallonsBlack(Clone)"));
			rigidbody.velocity = new Vector3(SpeedBalloon,-20,0);
			
			++BallHealth;
			changeObj = 1 ;
			// The dead animation plays here instead of down, as the character starts to fall.
			animation.CrossFade ("dead");
			animation["dead"].speed = speed*1.8f;
		}
	//----------------------green-------------------------		
		if (BallHealth == 8) 
		{
			Destroy (GameObject.Find ("BallonsBlue(Clone)"));
			rigidbody.velocity = new Vector3(SpeedBalloon,-20,0);
			
			++BallHealth;
			changeObj = 2 ;
			animation.CrossFade ("down");
			animation["down"].speed = speed*0.2f;
		}
	//-------------------- grey--------------------		
		if (BallHealth == 7) 
		{
			Destroy (GameObject.Find ("BallonsGreen(Clone)"));
			rigidbody.velocity = new Vector3(SpeedBalloon,-15,0);
			
			++BallHealth;
			changeObj = 3 ;
			animation.CrossFade ("down");
			animation["down"].speed = speed*0.4f;
		}
	//------------------yellow-----------------------		
		if (BallHealth == 6) 
		{
			Destroy (GameObject.Find ("BallonsGrey(Clone)"));
			rigidbody.velocity = new Vector3(SpeedBalloon,-15,0);
			
			++BallHealth;
			changeObj = 4 ;
			animation.CrossFade ("down");
			animation["down"].speed = speed*0.6f;
		}
	//------------------ yellow---------------------		
		if (BallHealth == 5) 
		{
			Destroy (GameObject.Find ("BallonsYellow(Clone)"));
			rigidbody.velocity = new Vector3(SpeedBalloon,-15,0);
			
			++BallHealth;
			changeObj = 5 ;
			animation.CrossFade ("down");
			animation["down"].speed = speed*0.8f;
		}
	//------------------red-------------------------		
		if (BallHealth == 4) 
		{
			Destroy (GameObject.Find ("BallonsRed(Clone)"));
			rigidbody.velocity = new Vector3(SpeedBalloon,-10,0);
			
			++BallHealth;
			changeObj = 6 ;
			animation.CrossFade ("down");
			animation["down"].speed = speed*1.0f;
		}
	//--------------------orange--------------		
		if (BallHealth == 3) 
		{
			Destroy (GameObject.Find ("BallonsOrange(Clone)"));
			rigidbody.velocity = new Vector3(SpeedBalloon,-10,0);
			
			++BallHealth;
			changeObj = 7 ;
			animation.CrossFade ("down");
			animation["down"].speed = speed*1.2f;
		}
	//--------------------royal_blue--------------		
		if (BallHealth == 2) 
		{
			Destroy (GameObject.Find ("BallonsRoyal(Clone)"));
			rigidbody.velocity = new Vector3(SpeedBalloon,-10,0);
			
			++ BallHealth;
			changeObj = 8 ;
			animation.CrossFade ("down");
			animation["down"].speed = speed*1.4f;
		}
	//-----------------------violet----------------------		
		if (BallHealth == 1) 
		{
			Destroy (GameObject.Find ("BallonsViolet(Clone)"));
			rigidbody.velocity = new Vector3(SpeedBalloon,-5,0);
			
			++ BallHealth;
			changeObj = 9 ;
			animation.CrossFade ("down");
			animation["down"].speed = speed*1.6f;
		}
	//-----------------------white----------------------		
		if (BallHealth == 0) 
		{
			Destroy (GameObject.Find ("BallonsWhite(Clone)"));
			rigidbody.velocity = new Vector3(SpeedBalloon,-5,0);
			
			++BallHealth;
			animation.CrossFade("down");
			animation["down"].speed = speed*1.8f;
		}
	   }
    }
	
	/// <summary>
	/// Cooldown for one balloon action: spawns AddBallEfx when it is assigned, then reopens
	/// ControlBall after 0.5 s. Update starts it only while ControlBall is true, so two runs do not
	/// overlap from that path.
	/// </summary>
	public virtual IEnumerator MakeBall()
	{
		//Create Explode Efx
		if (AddBallEfx)
    	    Instantiate (AddBallEfx, transform.position, Quaternion.identity);
		
    	yield return new WaitForSeconds (0.5f);
    	ControlBall = true ;
	}
	
	/// <summary>
	/// Removes this component two seconds after being started as a coroutine.
	/// </summary>
	public virtual IEnumerator MakeDestroy()
	{
		yield return new WaitForSeconds (2);
		Destroy (this);
	}
	
	//-------------------SCLETON POSITION-------------------------	
	public virtual void OnTriggerEnter (Collider other)											
	{
		// Only entering a collider tagged OldPush pushes the character.
		if (other.tag == "OldPush")
		OldBoyPush();
	}
	public virtual void OldBoyPush()
	{
		//PUSH PARTICLE
		Instantiate (PushParticle, transform.position ,transform.rotation);
		//PUSH SOUND
		Instantiate (PushSound , transform.position , transform.rotation);
		
		// One Lerp step per trigger: with deltaTime 0.02 and smoothpush 5 the fraction is 0.1, so
		// the character jumps 10% of the way toward target and is not moved further in later
		// frames.
		transform.position = Vector3.Lerp(transform.position,target.position, Time.deltaTime*smoothpush);
		animation.CrossFade ("dead");
		animation["dead"].speed = speed*1.5f;
	}
	public virtual void OnTriggerExit (Collider other)
	{
		// Leaving a BirdEnemy trigger, not entering it, costs a life; OldBoyGuiLife reacts to the
		// same exit to update the shared life counter.
		if (other.tag == "BirdEnemy")
		OldBoyLife ();
	}
	
	/// <summary>
	/// Takes one life with the same effects and push as OldBoyPush. When OldBoyHealth falls below
	/// 1, it plays the fall effects, destroys this component and the life, GUI and score
	/// components, turns on gravity and removes each named balloon clone.
	/// </summary>
	public virtual void OldBoyLife()
	{
		//sub life
		--OldBoyHealth;
		//malf effect
		Instantiate (PushParticle, transform.position ,transform.rotation);
		//malf sound
		Instantiate (PushSound , transform.position , transform.rotation);
		//move effect
		transform.position = Vector3.Lerp(transform.position,target.position, Time.deltaTime*smoothpush);
		animation.CrossFade ("dead");
		animation["dead"].speed = speed*1.5f;
		
		//----------dead---------------
		if(OldBoyHealth < 1)
		{
						//fallind efx
			if (FallingEfx)
			Instantiate (FallingEfx, transform.position, Quaternion.identity);
			
			//Balls explode
			Instantiate (OldBallsExplode, transform.position,transform.rotation);
			
			// Destroying these ends life, pickup and score handling on this object once the
			// frame's update is over.
			Destroy (this.GetComponent(typeof(OldBoyControl)));
			Destroy (this.GetComponent(typeof(BallonPush)));
			Destroy (this.GetComponent(typeof(OldBoyLifes)));
			Destroy (this.GetComponent(typeof(OldBoyGuiLife)));
			Destroy (this.GetComponent(typeof(ScoreGemGui)));
			animation.CrossFade ("dead");
			
			((Rigidbody)transform.GetComponent(typeof(Rigidbody))).useGravity = true;
			
			Destroy (GameObject.Find ("BallonsBlack(Clone)"));
			Destroy (GameObject.Find ("BallonsBlue(Clone)"));
			Destroy (GameObject.Find ("BallonsGreen(Clone)"));
			Destroy (GameObject.Find ("BallonsGrey(Clone)"));
			Destroy (GameObject.Find ("BallonsOrange(Clone)"));
			Destroy (GameObject.Find ("BallonsRed(Clone)"));
			Destroy (GameObject.Find ("BallonsRoyal(Clone)"));
			Destroy (GameObject.Find ("BallonsViolet(Clone)"));
			Destroy (GameObject.Find ("BallonsWhite(Clone)"));
			Destroy (GameObject.Find ("BallonsYellow(Clone)"));
		}
	}
	/// <summary>
	/// Adds one life; OldBoyLifes calls it by SendMessage when a LifePlayer trigger is entered.
	/// </summary>
	public virtual  void  PlayerHealt()
    {
    	OldBoyHealth++;
    }
    
}

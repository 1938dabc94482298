/*
 * Drives a physics car from keyboard, tilt and on-screen button input, and shares its state with
 * the rest of the game through static MTGlobals fields. Start finds the four wheel children, gives
 * each Wheel component this car, marks the driven ones and caches the ConfigurableJoint.
 * FixedUpdate then reads input, applies torque and force, integrates motorSpeed, feeds it to the
 * driven wheels and publishes speeds. Update and FixedUpdate move the car back to the checkpoint
 * held in MTGlobals, or reload the level, on a reset or when the player is stuck.
 */
using System;
using UnityEngine;

[System.Serializable]
public class Car : MonoBehaviour
{
    /// <summary>
    /// Local-space direction of the acceleration applied each physics step, scaled by motorInput
    /// and delta time.
    /// </summary>
    public Vector3 forwardDirection = new Vector3 (0,2,2);
    public float timer;
    public Vector2 timeoffset = new Vector2 (425,160);
    public bool frontWheelSteering;
    public bool rearWheelSteering;
    public bool frontWheelDrive;
    public bool rearWheelDrive;
    public float minSteeringAngle;
    public float maxSteeringAngle;
    public float highSpeed;
    public int gametime;
    public float gametime1;
    public float motorMass = 1;
    public float motorDrag;
    public float maxAcceleration;
    public float maxMotorSpeed;
    public float minTorque;
    public float maxTorque;
    public float temp1 = 30;
    public float temp2 = 30;
    private bool startcounter = true;
    public AudioClip terrainsound;
    private Transform wheelFL;
    private Transform wheelFR;
    private Transform wheelBL;
    private Transform wheelBR;
    private Wheel scriptWheelFL;
    private Wheel scriptWheelFR;
    private Wheel scriptWheelBL;
    private Wheel scriptWheelBR;
    private Vector3 lastcheckpoint;
    private Vector3 lastcheckpoint_collider;
    public Vector3 centerOfMass;
    public float steeringInput;
    public float motorInput;
    public float motorTorque;
    public float motorAccel;
    public float motorSpeed;
    public float steeringAngle;
    private bool air;
    private float carair;
    private int check_point_count;
    public TrailRenderer follow;
    private bool fail = true;
    private int[] score = new int[5];
    public float carvelocity;
    private float waitloop;
    private float waitloop1;
    public int pos1;
    public int pos2;
    public int pos3;
    public int pos4;
    private bool downkey;
    private bool upkey;
    private bool returnkey;
    private bool keyboardreset = true;
    private int test;
    private float waitTimer;
    public float b;
    private float resetTimer;
    /// <summary>
    /// When true, player input is ignored and backspace resets do nothing. FixedUpdate copies
    /// MTGlobals.carcontrol into it, and an EndofControl trigger can also set it.
    /// </summary>
    public bool carcontrol;
    private float audioup;
    private bool booster = true;
    private float exptemp;

    public bool startgame;
    public bool displayinfo;
    public bool lockx = true;
    public bool collision = true;
    private float tempmotorspeed;
    public Texture2D[] indicator;
    public int doller1;
    public int doller2;
    public int carnumber = 1;
    public ConfigurableJoint someScript;

    public virtual void Awake ()
    {
    }

    /// <summary>
    /// Key presses are read once a frame here, as a physics step may miss them or see them twice.
    /// </summary>
    public virtual void Update ()
    {
        if (MTGlobals.Lockkey != 0) {
            if (((Input.GetKeyDown ("backspace")) && (!carcontrol)) && MTGlobals.PlayerStuck == 0) {
                // When the player is not stuck, the car is moved to the last checkpoint, stopped
                // and levelled. motorAccel is recomputed on the next physics step whenever either
                // drive flag is set.
                transform.position = lastcheckpoint_collider;
                rigidbody.Sleep ();
                rigidbody.rotation = Quaternion.identity;
                MTGlobals.uni_Powerexposion = 0;
                motorSpeed = 0;
                motorAccel = 2000;
            }
            // With no checkpoint recorded, the level is reloaded instead. Both branches can fire
            // on the same key press.
            if ((Input.GetKeyDown ("backspace") && MTGlobals.checkpoint == 0) && (!carcontrol)) {
                ProgressLoadingLevel.loadLevel (Application.loadedLevelName);
            }
        }
    }

    public virtual void Start ()
    {
        tempmotorspeed = motorSpeed;
        MTGlobals.carcontrol = 0;
        MTGlobals.displayinfo = 1;
        rigidbody.centerOfMass = centerOfMass;
        Quaternion rotation = rigidbody.rotation;
        rotation.y = 0;
        rigidbody.rotation = rotation;
        rotation = rigidbody.rotation;
        rotation.z = 0;
        rigidbody.rotation = rotation;
        // These child paths must exist, each with a Wheel component, or the lookups below throw.
        wheelFL = transform.Find ("FrontWheel/wheelFL");
        wheelFR = transform.Find ("FrontWheel/wheelFR");
        wheelBL = transform.Find ("Backwheel/wheelBL");
        wheelBR = transform.Find ("Backwheel/wheelBR");
        scriptWheelFL = ((Wheel)(wheelFL.GetComponent (typeof(Wheel))));
        scriptWheelFR = ((Wheel)(wheelFR.GetComponent (typeof(Wheel))));
        scriptWheelBL = ((Wheel)(wheelBL.GetComponent (typeof(Wheel))));
        scriptWheelBR = ((Wheel)(wheelBR.GetComponent (typeof(Wheel))));
        scriptWheelFL.car = this;
        scriptWheelFR.car = this;
        scriptWheelBL.car = this;
        scriptWheelBR.car = this;
        if (frontWheelDrive) {
            scriptWheelFL.driven = scriptWheelFR.driven = true;
        }
        if (rearWheelDrive) {
            scriptWheelBL.driven = scriptWheelBR.driven = true;
        }
        // A ConfigurableJoint on this object is required, since FixedUpdate locks or frees its x
        // motion every step from lockx.
        someScript = ((ConfigurableJoint)(GetComponent (typeof(ConfigurableJoint))));
        someScript.xMotion = ConfigurableJointMotion.Free;
    }

    public virtual void FixedUpdate ()
    {
        MTGlobals.doller1 = doller1;
        MTGlobals.doller2 = doller2;
        MTGlobals.CarMotorspeed = rigidbody.velocity.z;
        if (MTGlobals.Startgame != 0) {
            carcontrol = false;
        }
        if (lockx) {
            someScript.xMotion = ConfigurableJointMotion.Locked;
        }
        if (!(lockx)) {
            someScript.xMotion = ConfigurableJointMotion.Free;
        }
        carvelocity = rigidbody.velocity.z;
        // Refreshed every step, so both reset paths move the car to the newest checkpoint.
        lastcheckpoint_collider.x = MTGlobals.uni_check_x;
        lastcheckpoint_collider.y = MTGlobals.uni_check_y;
        lastcheckpoint_collider.z = MTGlobals.uni_check_z;
        if (MTGlobals.Lockkey != 0) {
            if (MTGlobals.PlayerStuck == 1) {
                // resetTimer grows by deltaTime times 5, so with 0.02-second steps it passes 15
                // after about 150 steps, or 3 seconds. The camera flag is raised just before the
                // car is moved.
                if (resetTimer > 14.9) {
                    MTGlobals.PlayerStuck_camera = 1;
                }
                if (resetTimer > 15) {
                    MTGlobals.PlayerStuck = 0;
                    transform.position = lastcheckpoint_collider;
                    motorSpeed = 0;
                    motorAccel = 2000;
                    rigidbody.Sleep ();
                    MTGlobals.uni_Powerexposion = 0;
                    rigidbody.rotation = Quaternion.identity;
                    resetTimer = 0;
                }
                resetTimer += Time.deltaTime * 10 / 2;
            }
            if (MTGlobals.reset == 1) {
                // The level reload waits on the same resetTimer, here advanced by a fixed 0.1 per
                // step whatever the time, so it takes about 150 steps.
                if (resetTimer > 15) {
                    MTGlobals.reset = 0;
                    ProgressLoadingLevel.loadLevel (Application.loadedLevelName);
                    resetTimer = 0;
                }
                resetTimer += 0.1f;
            }
        }
        // Outside these states the inputs keep their last values. Inside them, input is read only
        // while car control is allowed; otherwise both inputs are zeroed.
        if (((startgame) || (MTGlobals.cameratocar != 0))) {
            if (((MTGlobals.startcarcontrol != 0) && (!carcontrol)) && MTGlobals.carcontrol == 0) {
                MTGlobals.startgamecounter1 = 1;
                steeringInput = Input.GetAxis ("Horizontal");
                if (steeringInput == 0) {
                    // Tilt is used when no steering key is held: a device y acceleration of -0.3
                    // gives a steering value of 0.6.
                    steeringInput = (-Input.acceleration.y) * 2;
                }
                motorInput = Input.GetAxis ("Vertical");
                if (MTGlobals.speedometer_pushed) {
                    motorInput = 1;
                }
                if (MTGlobals.backward_pushed) {
                    motorInput = -1;
                }
                // This runs only once. The first step with motorInput under 0.5 clears steering,
                // and keyboardreset then stays false.
                if (motorInput < 0.5f && keyboardreset) {
                    steeringInput = 0;
                    keyboardreset = false;
                }
            } else {
                motorInput = 0;
                steeringInput = 0;
            }
        }
        if (rigidbody.velocity.z > 110) {
            follow.renderer.enabled = true;
        } else {
            follow.renderer.enabled = false;
        }
        if (steeringInput > 0.2f) {
            rigidbody.maxAngularVelocity = 5;
        }
        if (MTGlobals.carmotorspeed1 != 0) {
            motorSpeed = 0;
        }
        rigidbody.AddRelativeTorque (new Vector3 (3,0,0) * steeringInput * Time.deltaTime, ForceMode.Acceleration);
        rigidbody.AddRelativeForce (forwardDirection * motorInput * Time.deltaTime, ForceMode.Acceleration);
        if (frontWheelDrive || rearWheelDrive) {
            // Torque moves linearly from maxTorque at rest to minTorque at maxMotorSpeed, scaled
            // by throttle. With max 100, min 20, top speed 100, speed 50 and full input, it is 60.
            // With no throttle it is 0, which is raised to 1 so the drag step and Addpower1 never
            // divide by zero.
            motorTorque = Mathf.Lerp (maxTorque, minTorque, motorSpeed / maxMotorSpeed) * Mathf.Abs (motorInput);
            if (motorTorque < 1) {
                motorTorque = 1;
            }
            // Acceleration falls linearly to 0 as |motorSpeed| nears maxMotorSpeed, and stays 0
            // beyond it because Lerp clamps. Speed then grows by input x accel / mass x step, for
            // example 1 x 100 / 1 x 0.02 = +2.
            motorAccel = Mathf.Lerp (maxAcceleration, 0, Mathf.Abs (motorSpeed) / maxMotorSpeed);
            motorSpeed += motorInput * motorAccel / motorMass * Time.fixedDeltaTime;
            if (MTGlobals.Lockkey != 0) {
                if (MTGlobals.uni_PowerBoosters >= 1) {
                    // A boost needs at least 1 stored booster, a boost button and forward input.
                    // It adds 30 divided by motorTorque to speed, pushes the body and drains the
                    // store at 20 per second.
                    if (Input.GetButton ("Jump") || Input.GetButton ("Fire1") || MTGlobals.nitro_pushed) {
                        if (Input.GetAxis ("Vertical") != 0 || MTGlobals.speedometer_pushed) {
                            Addpower1 (30);
                            rigidbody.AddExplosionForce (50,rigidbody.transform.position,150,100);
                            float boosters = MTGlobals.uni_PowerBoosters;
                            boosters -= 20 * Time.deltaTime;
                            MTGlobals.uni_PowerBoosters = boosters;
                        }
                    }
                }
                // While the stored explosion power is at least 1, a larger push is applied and the
                // store drains at 6 per second, floored at 0.
                if (MTGlobals.uni_Powerexposion >= 1) {
                    exptemp = MTGlobals.uni_Powerexposion;
                    rigidbody.AddExplosionForce (350,rigidbody.transform.position,150,100);
                    exptemp -= 6 * Time.deltaTime;
                    if (exptemp < 0) {
                        exptemp = 0;
                    }
                    MTGlobals.uni_Powerexposion = exptemp;
                }
                if (motorSpeed <= -30) {
                    motorSpeed = -30;
                }
                // test is only ever set to 2 in this class, so this branch runs when no boost
                // button is held. At a speed of 130 or more, speed drops by 5 per step and the
                // booster store is emptied.
                if (((MTGlobals.uni_PowerBoosters > 1) && test == 1) || (!Input.GetButton ("Jump") && !Input.GetButton ("Fire1") && !MTGlobals.nitro_pushed)) {
                    if (motorSpeed >= 130) {
                        MTGlobals.uni_PowerBoosters = 0;
                        motorSpeed -= 5;
                    }
                } else {
                    test = 2;
                }
            }
            // Driven wheels receive the speed before the drag below is applied.
            if (frontWheelDrive) {
                scriptWheelFL.speed = scriptWheelFR.speed = motorSpeed;
            }
            if (rearWheelDrive) {
                scriptWheelBL.speed = scriptWheelBR.speed = motorSpeed;
            }
            // Drag is divided by torque, so throttle at low speed damps less. For example, speed
            // 100, drag 10, torque 50 and a 0.02 step remove 0.4.
            motorSpeed += (-motorSpeed) * motorDrag / motorTorque * Time.fixedDeltaTime;
        }
        // The global override sets speed from MTGlobals.carspeed and also blocks player input on
        // later steps.
        if (MTGlobals.carcontrol != 0) {
            carcontrol = true;
            motorSpeed = MTGlobals.carspeed;
        } else {
            carcontrol = false;
        }
        MTGlobals.uni_carspeed = motorSpeed;
    }

    /// <summary>
    /// The boost shrinks as torque rises: a force of 30 at torque 60 adds 0.5.
    /// </summary>
    public virtual void Addpower1 (float force)
    {
        motorSpeed += force / motorTorque;
    }

    public virtual void OnCollisionEnter (Collision collision)
    {
        air = false;
    }

    public virtual void OnCollisionExit (Collision other1)
    {
        // collision becomes true on leaving contact, and OnCollisionStay clears it again while the
        // car is touching something.
        collision = true;
        audioup = 20;
        carair = 1;
    }

    public virtual void OnTriggerEnter (Collider other)
    {
        // Only triggers that carry EndofControl change control, and their flag becomes carcontrol
        // directly.
        EndofControl endOfControl = ((EndofControl)(other.gameObject.GetComponent (typeof(EndofControl))));
        if ((bool)(endOfControl)) {
            carcontrol = endOfControl.endofcontrol;
            startcounter = false;
        }
    }

    public virtual void OnCollisionStay (Collision coll)
    {
        collision = false;
        audioup = 0;
        carair = 0;
        if (Input.GetKeyDown ("r")) {
            rigidbody.rotation = Quaternion.identity;
        }
        ContactPoint[] contacts = coll.contacts;
        int index = 0;
        int count = contacts.Length;
        while (index < count) {
            Debug.DrawRay (contacts [index].point, contacts [index].normal, Color.white);
            index++;
        }
    }
}

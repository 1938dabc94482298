using UnityEngine;

// Resposible to take input and character controll
public class PlayerController : MonoBehaviour
{
	
    // A static variable for abstraction
    public static PlayerController instance;

    // A static Boolean variable to controll input
    public static bool canPlayerMove;

    // Movement force of the player
    public float speed = 20.0f;

    // Gravity Amount
    public float gravity = 30.0f;

    // Transform Component of the Player
    private Transform t;

    //Characte Controller to controll character
    private CharacterController controller;

    // A variable to receives input
    private Vector3 moveDirection;
    public GameObject joystick;
    private float x = 0;
    private float z = 0;

    // A variable to controll character when respawned
    public Vector3 respawnPoint;

    void Awake()
    {
        instance = this;
        t = transform;
        // The player faces the camera's yaw so that forward input matches the view.
        t.eulerAngles = new Vector3(t.eulerAngles.x, Camera.main.transform.eulerAngles.y, t.eulerAngles.z);
        controller = GetComponent<CharacterController>();

    }

    void Start() {
     
    }

    void Update()
    {
        GetInput();
        UpdateCharacterMovement();
    }

    private void GetInput()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
        {
            ProcessMobileInput();
        }
        else {
            ProcessPCInput();

        }
    }

    private void ProcessMobileInput()
    {
        // Joystick input is scaled by 1.1 on both axes.
        x = (joystick.GetComponent<UIJoystick>().position.x + joystick.GetComponent<UIJoystick>().position.x * 0.1f);
        z = (joystick.GetComponent<UIJoystick>().position.y + joystick.GetComponent<UIJoystick>().position.y * 0.1f);


    }
    private void ProcessPCInput()
    {
        x = Input.GetAxis("Horizontal");
        z = Input.GetAxis("Vertical");
    }
    private void UpdateCharacterMovement()
    {
        // Get input and calculate our movement
        if (canPlayerMove)
        {
            // Movement is already scaled by deltaTime here, so Move receives a per-frame
            // displacement.
            moveDirection = new Vector3(x, 0, z) * speed * Time.deltaTime;
            // Gravity is a constant per-frame drop with no build-up of fall speed.
            moveDirection.y -= gravity * Time.deltaTime;
            // The direction is converted to world space using the player's rotation set in Awake.
            moveDirection = t.TransformDirection(moveDirection);

            controller.Move(moveDirection);
        }
    }

    // Called when camera is almost arrange it's position to focus target
    void OnTriggerEnter(Collider col)
    {
        if (col.name == "CameraMovementController")
        {
            // The camera starts descending only after the player touches this trigger.
            FallDown_CameraController.instance.isCameraReady = true;
        }
    }

    public void SetRespawnPoint(Vector3 point)
    {
        respawnPoint = point;
    }
}

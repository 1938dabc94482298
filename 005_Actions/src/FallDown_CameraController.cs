using UnityEngine;

// Responsible for controlling the camera
public class FallDown_CameraController : MonoBehaviour
{

    // A static variable for abstraction
    public static FallDown_CameraController instance;

    // The target for the camera
    public Transform camTarget;

    // A reference to camera's own Transform component
    private Transform t;

    // A flag for smoothing the camera movement
    public float smoothTime = 0.2f;

    // Delta Y axis of the camera
    private float yVelocity;

    // A variable for Y direction speed
    public Vector3 speedOnInput;

    // Camera Speed
    // highly affects the speed of platform generation
    public float camDecreaseRate = 3.0f;

    // Is camera target ready ?
    public bool isCameraReady;

    // Is the player been respawned ?
    public bool isPlayerRespawn;

    // Is the accelerate input active ?
    private bool Accelerate;

    /// <summary>
    /// Other scripts reach the camera through the static instance, so only one controller should
    /// exist per scene.
    /// </summary>
    void Awake()
    {
        // Internal reference
        instance = this;
        t = transform;
    }

    void LateUpdate()
    {
        // Update camera
        UpdateSpeed();
        //and camera position
        UpdateCameraPosition();
        //and set camera position
        SetCameraPoisiton();

    }

    /// <summary>
    /// On desktop the Space key overwrites Accelerate every frame; on mobile only the button
    /// handlers set it.
    /// </summary>
    private void UpdateSpeed()
    {
        // Get input to make camera go down faster
        if (Application.platform != RuntimePlatform.IPhonePlayer && Application.platform != RuntimePlatform.Android)
        {
            if (Input.GetKey(KeyCode.Space))
            {
                Accelerate = true;
            }
            else
            {
                Accelerate = false;
            }
        }

        //Change the speed variable when game set  the increase or decrease the value 5.  
        if (Accelerate)
        {
            // Combined with the base -up in UpdateCameraPosition this gives a vertical factor of
            // -6 instead of -1, six times the normal descent.
            instance.speedOnInput = new Vector3(0, -5, 0);
        }
        else
        {
            instance.speedOnInput = Vector3.zero;
        }

    }

    private void UpdateCameraPosition()
    {
        // Update position of the camera
        if (isCameraReady && !isPlayerRespawn && camDecreaseRate < 20.0f)
        {
            t.Translate((-Vector3.up + speedOnInput) * camDecreaseRate * Time.deltaTime, Space.World);
            // The speed grows by 0.001 per frame, so the ramp depends on frame rate: at 60 fps it
            // rises by 0.06 per second.
            camDecreaseRate += 0.001f;
            // Score only accrues while the camera is actually descending.
            FallDown_ScoreManager.instance.CalculateScore();
        }
    }

    public void SetCameraPoisiton()
    {
        // Change camera target when player is stepped on a platform
        if (isPlayerRespawn)
        {
            // SmoothDamp keeps its velocity in yVelocity between frames, so that field must not be
            // reset mid-glide.
            float newY = Mathf.SmoothDamp(t.position.y, camTarget.position.y, ref yVelocity, smoothTime);
            t.position = new Vector3(t.position.x, newY, t.position.z);

            // Within 0.2 units of the target the glide ends and normal descent resumes, clearing
            // the game manager's respawn flag too.
            if (Mathf.Abs(newY - camTarget.position.y) < 0.2f)
            {
                isPlayerRespawn = false;
                FallDown_GameManager.instance.isRespawn = false;
                isCameraReady = true;
            }
        }
    }

    //New camera position while player stepped on platform
    public void CameraTargetPosition(Vector3 target)
    {
        camTarget.position = target;
    }

    private void AccelerateButtonDown()
    {
        Accelerate = true;
    }

    private void AccelerateButtonUp()
    {
        Accelerate = false;
    }


}

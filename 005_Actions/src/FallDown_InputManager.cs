using UnityEngine;

//Responsible to take input
public class FallDown_InputManager : MonoBehaviour
{

    // A static variable for abstraction
    public static FallDown_InputManager instance;

    // UICamera which I use in Pause menu hover animations
    //DONT REMOVE - IT WILL BIND FROM INSPECTOR
    public Camera uICamera;

    // Camera Ray
    private Ray ray;

    // Camera Hit
    private RaycastHit hit;

    // Play Button in Pause Menu
    public Renderer buttonPlay;

    // Quit Button in Pause Menu
    public Renderer buttonQuit;

    void Awake()
    {
        // Internal reference
        instance = this;
    }

    void Update()
    {
        // Mouse input logic
        UpdateMouse();

        //Keyboard input
        UpdateInput();
    }

    private void UpdateInput()
    {
        // Keyboard Input
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            FallDown_GameManager.instance.PauseGame();
        }


        // Get Key Input
        if (Input.GetKey(KeyCode.Space))
        {
            // This overwrites speedOnInput every frame, and the camera's own UpdateSpeed also
            // writes it, so the later writer in the frame wins.
            FallDown_CameraController.instance.speedOnInput = new Vector3(0, -5, 0);
        }
        else
        {
            FallDown_CameraController.instance.speedOnInput = Vector3.zero;
        }
	}

    private void UpdateMouse()
    {
        // Mouse Input
        if (FallDown_GameManager.instance.isMainMenu)
        {
            // The raycast uses the UI camera, so buttons need colliders visible to that camera.
            ray = uICamera.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit))
            {
                // Changes material of the button
                if (hit.collider.name == "ButtonPlay")
                {
                    buttonPlay.material.color = PlatformManager.instance.currentPlatformColor;
                    // color of platform
                    buttonQuit.material.color = Color.white;
                }
                else if (hit.collider.name == "ButtonQuit")
                {
                    buttonQuit.material.color = PlatformManager.instance.currentPlatformColor;
                    buttonPlay.material.color = Color.white;

                }

                // GetMouseButton is true on every frame the button is held, so a held click calls
                // PlayGame or QuitGame repeatedly.
                if (Input.GetMouseButton(0))
                {
                    switch (hit.collider.name)
                    {
                        // If mouse clicked on 'PLAY BUTTON' 
                        case "ButtonPlay":
                        {

                            FallDown_GameManager.instance.PlayGame();
                            break;

                        }
                        // If mouse clicked on 'QUIT BUTTON' 
                        case "ButtonQuit":
                        {

                            FallDown_GameManager.instance.QuitGame();
                            break;

                        }
                    }
                }
            }
            else
            {

                // When the cursor is over nothing, both buttons return to white.
                buttonPlay.material.color = Color.white;
                buttonQuit.material.color = Color.white;
            }
        }
    }
}

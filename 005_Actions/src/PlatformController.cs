using UnityEngine;

public class PlatformController : MonoBehaviour
{

    // Transform Components of the Platform and Player
    private Transform t;
    /// <summary>
    /// Platforms are found by the scene object name "Player".
    /// </summary>
    private Transform playerT;

    // Did the player passed this platform ?
    public bool isTriggered = false;

    // Is platform higher than player ?
    private bool isHigher = false;

    // A Variable to get the cubes of the platform
    public GameObject[] cubes = new GameObject[25];

    // A Variable to keep current platform's material
    private Material platformMaterial;

    // Property to keep current platform's color variable
    private Color platformColor;

    void Awake()
    {
        // The array is filled in Awake so that PickupManager and Start can index cubes.
        FillPlatformArray();
    }

    void Start()
    {
        // Internal references
        t = transform;
        playerT = GameObject.Find("Player").transform;

        // Destroy random cube for fun
        DestroyRandomCube();

        // Change platform's color
        SetPlatformColor();
    }

    void Update()
    {
        // Calculate our shader animations
        UpdateShader();
    }

    // Destroy random cube for fun
    private void DestroyRandomCube()
    {
        // The exclusive upper bound means the last cube is never the one destroyed.
        Destroy(cubes[Random.Range(0, cubes.Length - 1)]);
    }

    // Change platform's color
    private void SetPlatformColor()
    {
        if(cubes[0]) {
        // A copy is made so that recolouring this platform leaves the shared material untouched.
        platformMaterial = new Material(cubes[0].renderer.material);
        }
        else {
            // Only the first cube can be missing, since the random destroy removed at most one.
            platformMaterial = new Material(cubes[1].renderer.material);
        }
        // platformColorNumber is read when this platform starts, so it shows the colour current at
        // spawn.
        platformMaterial.color = PlatformManager.instance.platformColorArray[
            PlatformManager.instance.platformColorNumber];
        platformColor = platformMaterial.color;
        // All remaining cubes share the one material, so later changes to it affect the whole
        // platform.
        for (int i = 0; i < cubes.Length; i++)
        {
            if (cubes[i])
            {
                cubes[i].renderer.material = platformMaterial;
            }
        }
    }

    // Calculate our shader animations
    private void UpdateShader()
    {
        // Checks if the platform is higher than the Player
        if (!isHigher)
        {
            // isHigher makes the shader swap happen once per crossing, not every frame.
            if (isHigherThanPlayer())
            {
                isHigher = true;

                //Below statements  change the platform look when platform is higher than player
                // Changes shader ( to see other platforms below better )
                platformMaterial.shader = Shader.Find("Transparent/Diffuse");
                // Changes color
                platformMaterial.color = new Color(1.0f, 1.0f, 1.0f, 0.1f);
                //Changes material
                foreach (GameObject g in cubes)
                {
                    if (g)
                    {
                        g.renderer.material = platformMaterial;
                    }
                }
            }
        }
        // Returns platform to its original state
        else if (!isHigherThanPlayer())
        {
            isHigher = false;

            //Below statements  return the platform look when platform is not higher than player
            platformMaterial.shader = Shader.Find("Diffuse");
            // The colour saved at spawn is restored, not the manager's current colour.
            platformMaterial.color = platformColor;
            foreach (GameObject g in cubes)
            {
                if (g)
                {
                    g.renderer.material = platformMaterial;
                }
            }
        }
    }

    // Is platform higher than player ?
    private bool isHigherThanPlayer()
    {
        // A platform fades only after it is more than 5 units above the player.
        return t.position.y > playerT.position.y + 5;
    }

    // Gets cube GameObjects
    private void FillPlatformArray()
    {
        for (int i = 0; i < cubes.Length; i++)
        {
            // A missing child throws here and stops the platform from setting up.
            cubes[i] = transform.Find("Cube" + (i + 1)).gameObject;
        }
    }

    // Player triggered platform
    void OnTriggerEnter(Collider col)
    {
        // isTriggered ensures each platform counts and spawns the next platform only once.
        if (col.name == "Player" && !isTriggered)
        {
            //Increase platform counter
            IncreasePlatformCounter();
            // Create another platform while player triggers platform
            PlatformManager.instance.CreatePlatform();
            // Get current platform color to change Quad's color and platform's color
            GetCurrentPlatformColor();

            //Increase score only when game is running
            if (FallDown_CameraController.instance.isCameraReady)
            {
                FallDown_ScoreManager.instance.AddScore(PlatformManager.instance.platformPoint);
            }

            //Set new respawn point
            PlayerController.instance.SetRespawnPoint(new Vector3(t.position.x, t.position.y + t.localScale.y / 2 + playerT.localScale.y / 2, t.position.z));
            //Set camera target
            FallDown_CameraController.instance.CameraTargetPosition(new Vector3(Camera.main.transform.position.x, t.position.y, Camera.main.transform.position.z));

            // Set is platform triggered
            isTriggered = true;
        }
    }

    // Increases the platform counter while taking score to calculate additional bonus score and score 
    private void IncreasePlatformCounter()
    {
        // The count must rise before the label and the bonus check, which both read it.
        PlatformManager.instance.triggeredPlatformCount++;
        FallDown_ScoreManager.instance.RefreshPlatformLabel();

        // Every 10 platforms Player taken ,bonus score must be added
        if (PlatformManager.instance.triggeredPlatformCount % 10 == 0)
        {
            FallDown_ScoreManager.instance.AddScore(FallDown_ScoreManager.instance.CalculateBonusScore());
        }
    }

    // Gets current platform color to change Quad's color and the platforms color
    private void GetCurrentPlatformColor()
    {
        if (cubes[0])
        {
            PlatformManager.instance.currentPlatformColor = new Color(cubes[0].renderer.material.color.r,
                cubes[0].renderer.material.color.g,
                cubes[0].renderer.material.color.b,
                1
                );
        }
        else
        {
            PlatformManager.instance.currentPlatformColor = new Color(cubes[1].renderer.material.color.r,
                cubes[1].renderer.material.color.g,
                cubes[1].renderer.material.color.b,
                1
                );

        }
    }

}

using UnityEngine;
using System.Collections;
using System.Collections.Generic;

// Resposible to manage the pickup generation logic
public class PickupManager : MonoBehaviour
{

	// A static variable for abstraction
    public static PickupManager instance;
    	
	// Pickup Prefab that Manager controls
    public GameObject pickupPrefab;
	
	// List of platform cubes where the pickups were generated
    public List<GameObject> randomCubeList = new List<GameObject>();

	//pickup generation interval
    public int generatePickupInterval;

	// random minimum , maximum pickup generation interval count ( used when determining generatePickupInterval variable )
    public int minPickupGenerationInterval = 1;
    public int maxPickupGenerationInterval = 10;

	// total pickup count on the platform
    private int randomPickupCount;
	
	// minimum , maximum pickup count to generate ( used when determining randomPickupCount )
    private int minPickupCount = 1;
    private int maxPickupCount = 6;

	// just a variable to keep random cube gameobject
	private GameObject randomCubeGO;

    void Awake()
    {
        // Internal reference
        instance = this;
    }

    void Start()
    {
        // Determine the pickup generation logic
        DeterminePickupGenerationInterval();
    }

    // Logic that generates a random numbers and creates pickup on the generated cube number
    public IEnumerator CreatePickup(GameObject platform)
    {

        // Create pickup only if the generation interval achieves the predetermined number
        if (PlatformManager.instance.createdPlatformCount >= generatePickupInterval)
        {
            
            // The one-second delay lets the new platform finish its Start, which destroys one
            // cube, before cubes are picked.
            yield return new WaitForSeconds(1);
            // Determine how many pickups will be generated on the platform
            DeterminePickupCount();
            
            //Create pickup on a random cube that not created for another pickup
            for (int i = 0; i < randomPickupCount; i++)
            {
                // This indexes the cubes array using childCount; it assumes the children match the
                // cubes array.
                randomCubeGO = platform.GetComponent<PlatformController>().cubes[SelectRandomCube(platform)];
                if (randomCubeGO) {
                    if (!randomCubeList.Contains(randomCubeGO))
                    {
                        // Add cube number in the list to see it can be created in another pickup
                        randomCubeList.Add(randomCubeGO);

                        //Place pickup on the cube
                        Instantiate(pickupPrefab, new Vector3(randomCubeGO.transform.position.x,
                                                        platform.transform.position.y + pickupPrefab.transform.position.y,
                                                        randomCubeGO.transform.position.z), Quaternion.identity);
                    } 
                    else
                    {
                        // A repeated cube retries the same slot, so the loop runs until enough
                        // distinct existing cubes are found.
                        i--;
                    }
                }
                else {
                    // A destroyed cube compares as false in Unity and is also retried.
                    i--;
                }
            }
            
            // The list only prevents duplicates within one platform and is cleared for the next.
            randomCubeList.Clear();
        }

        DeterminePickupGenerationInterval();
    }

    // Determines the random number for generating minimum random pickup count on a platform
    public void DeterminePickupCount()
    {
        // The integer Range excludes the upper bound, so the count is 1 to 5.
        randomPickupCount = Random.Range(minPickupCount, maxPickupCount);
    }

    // Selects the random cube number for every pickup
    public int SelectRandomCube(GameObject platform)
    {
        // With the exclusive upper bound, the last two children are never chosen: 25 children give
        // indices 0 to 23.
        return Random.Range(0, platform.transform.childCount - 1);
    }

    // Determines the random number for minimum platform that pickup generationLogic passed
    private void DeterminePickupGenerationInterval()
    {
        // The exclusive upper bound gives an interval from 1 to 9.
        generatePickupInterval = Random.Range(minPickupGenerationInterval, maxPickupGenerationInterval);
    }
}

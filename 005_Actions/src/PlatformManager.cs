using UnityEngine;
using System.Collections.Generic;

// Responsible to manage the platform generation logic
public class PlatformManager : MonoBehaviour
{

    // A static variable for abstraction
    public static PlatformManager instance;

    // Platform Prefab that Manager controls
    public GameObject platformPrefab;

    // List of platforms that has been created to manage them
    public List<GameObject> platformList = new List<GameObject>();

    //Point when player take this platform
    public int platformPoint;

    // Colors of platforms that Manager generates
    public Color[] platformColorArray = new Color[0];

    // Platform Creation Offset
    // by default, that is the initial offset that platform placed
    // After createdPLatfomCount value is 6, Player score will be increased with the platformPoints, and offset in Y axis decreased every time 
    public Vector3 platformOffset = new Vector3(000, 30, 000);

    // As its name, that counts the platforms that Manager created
    public int createdPlatformCount;

    // As its name, this holds the maximum platform limit value to destroy extra platform that Manager created
    // This prevents extra bugs and decreases the amount of 
    // 	1) Platform GameObjects those has been created
    //	2) Script instances that has been created
    public int maxPlatforms;

    // As its name, that counts the platforms that Player triggered
    public int triggeredPlatformCount;

    // Which color of platforms will be changed ? This variable gets the color number for platformColorArray variable
    public int platformColorNumber;

    // Current Platform Color
    public Color currentPlatformColor;

    void Awake()
    {
        // Internal reference
        instance = this;

        // Gets the first platform color
        // You can arrange it in Editor for playing in another color of platform
        currentPlatformColor = GetCurrentPlatformColorInPlatformColorArray();
    }

    void Update()
    {
        // Destroy platforms that are leftover for performance
        DestroyLeftoverPlatform();
    }

    // Destroy platforms that are leftover for performance
    private void DestroyLeftoverPlatform()
    {

        // At most one platform is removed per frame, always the oldest.
        if (platformList.Count > maxPlatforms)
        {
            DestroyPlatform(platformList[0]);
        }
    }

    // Creates Platform for every cube that Player stepped on
    public void CreatePlatform()
    {
        IncreaseCreatedPlatformCount();
        // Each new platform is placed below the last one in the list, so the list must never be
        // empty when this runs.
        GameObject platformGO = (GameObject)Instantiate(platformPrefab, new Vector3(platformOffset.x,
                            platformList[platformList.Count - 1].transform.position.y - platformOffset.y,
                                                    platformOffset.z), Quaternion.identity);
        AddPlatformToList(platformGO);
        // The newest platform is passed to the pickup coroutine.
        StartCoroutine(PickupManager.instance.CreatePickup(platformList[platformList.Count - 1]));

    }

    // Destroys the Player stepped on that the platform
    public void DestroyPlatform(GameObject go)
    {
        platformList.Remove(go);
        Destroy(go);
    }

    // Adds created platform to the list to see which platform is created previously
    private void AddPlatformToList(GameObject go)
    {
        platformList.Add(go);
    }

    // Increases every platforns that player step without missing a platform and after created platform count is 6 then change it with ChangePlatformFeatures()
    private void IncreaseCreatedPlatformCount()
    {
        createdPlatformCount++;
        // createdPlatformCount resets to 1 in ChangePlatformFeatures, so features change every
        // fifth platform after the first cycle.
        if (createdPlatformCount >= 6)
        {
            ChangePlatformFeatures(10, new Vector3(platformOffset.x, 0.5f, platformOffset.z));
        }
    }

    // Changes the platform features with the parameters :) pretty simple
    /**
	 * param1 = point of the current platform
	 * param2 = offset to offset platformOffset by creating next platform
	 */
    private void ChangePlatformFeatures(int point, Vector3 offset)
    {
        createdPlatformCount = 1;
        platformPoint += point;
        platformColorNumber++;
        // The colour index wraps around to the start of the array.
        if (platformColorNumber == platformColorArray.Length)
        {
            platformColorNumber = 0;
        }
        // This changes the prefab's material, which affects platforms spawned afterwards.
        platformPrefab.renderer.material.color = platformColorArray[platformColorNumber];
        // The gap shrinks by 0.5 while it is above 13; starting from 30 the smallest gap reached
        // is 12.5.
        if (platformOffset.y > 13)
        {
            platformOffset -= offset;
        }
    }
	

	public Color GetCurrentPlatformColorInPlatformColorArray() {
		// Alpha is forced to 1; an empty colour array throws here.
		return new Color(platformColorArray[platformColorNumber].r,
			platformColorArray[platformColorNumber].g,
			platformColorArray[platformColorNumber].b,
			1
		);
	}
}

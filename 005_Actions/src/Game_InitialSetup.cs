/*
 * Copies the three scene marker transforms into static fields of PlayerPrefsAll, storing each
 * marker's world position and Euler rotation.
 */
using UnityEngine;

public class Game_InitialSetup : MonoBehaviour
{
    public Transform Map1StartPosition;
    public Transform Map2StartPosition;
    public Transform Map3StartPosition;

    // Use this for initialization
    void Awake()
    {

        // Awake runs before any Start in the scene, and an unassigned marker throws here, skipping
        // the remaining assignments.
        PlayerPrefsAll.Map1StartPosition = Map1StartPosition.position;
        PlayerPrefsAll.Map1StartRotation = Map1StartPosition.eulerAngles;
        PlayerPrefsAll.Map2StartPosition = Map2StartPosition.position;
        PlayerPrefsAll.Map2StartRotation = Map2StartPosition.eulerAngles;
        PlayerPrefsAll.Map3StartPosition = Map3StartPosition.position;
        PlayerPrefsAll.Map3StartRotation = Map3StartPosition.eulerAngles;

    }
}

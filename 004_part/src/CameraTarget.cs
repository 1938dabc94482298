/*
 * Keeps this object locked to the body of the player's chosen car, offset along z. Start picks
 * which car body to follow from the saved profile, and Update copies that body's position every
 * frame, so Start must set temp1 before the first Update runs.
 */
using System;
using UnityEngine;

[System.Serializable]
public class CameraTarget : MonoBehaviour
{
    /// <summary>
    /// Distance added to the followed body's z position: with 60 and the body at z = 100, this
    /// object sits at z = 160.
    /// </summary>
    public float temp = 60;
    public Transform temp1;
    public bool cameratargeranimation;

    public virtual void Start ()
    {
        if (!(bool)(GameObject.Find ("main_car_1(Clone)"))) {
            Debug.Log ("Please first load and run (press play in) the scene companyintroscreen and GameMainMenu, these initalize the default settings");
            enabled = false;
        }
        // The key joins the player name, the profile number and "car". A stored value of 1 to 4
        // picks that car's Body, and any other value falls back to car 1.
        string carKey = ProfilePrefs.GetString ("CurrentPlayerName") + MTGlobals.profilenumber + "car";
        if (ProfilePrefs.GetInt (carKey) == 1) {
            temp1 = GameObject.Find ("main_car_1(Clone)/Body").transform;
        } else if (ProfilePrefs.GetInt (carKey) == 2) {
            temp1 = GameObject.Find ("main_car_2(Clone)/Body").transform;
        } else if (ProfilePrefs.GetInt (carKey) == 3) {
            temp1 = GameObject.Find ("main_car_3(Clone)/Body").transform;
        } else if (ProfilePrefs.GetInt (carKey) == 4) {
            temp1 = GameObject.Find ("main_car_4(Clone)/Body").transform;
        } else {
            temp1 = GameObject.Find ("main_car_1(Clone)/Body").transform;
        }
    }

    public virtual void Update ()
    {
        if (cameratargeranimation) {
            cameratargeranimation = false;
            animation.Play ("cameratargetanimation");
        }
        Vector3 position = transform.position;
        position.x = temp1.position.x;
        transform.position = position;
        position = transform.position;
        position.y = temp1.position.y;
        transform.position = position;
        position = transform.position;
        position.z = temp1.position.z + temp;
        transform.position = position;
    }
}

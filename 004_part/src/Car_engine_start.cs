/*
 * Plays the engine-start clip while a trigger is occupied and the car's throttle is between 0.1
 * and 0.2 inclusive, with soundTimer limiting how often it replays.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class Car_engine_start : MonoBehaviour
{
    public Car car;
    private bool temp1 = true;
    private bool ones = true;
    private float soundTimer = 3;

    public virtual void OnTriggerStay (Collider other)
    {
        if (!(car.motorInput < 0.1f) && !(car.motorInput > 0.2f)) {
            temp1 = false;
            StartCoroutine_Auto (playsound ());
        } else {
            // Leaving that band sets the timer above 3, so the clip plays at once the next time
            // the throttle enters it.
            soundTimer = 3.1f;
            temp1 = true;
        }
    }

    public virtual IEnumerator playsound ()
    {
        audio.volume = MTGlobals.uni_mastervolume - 0.5f;
        if (!temp1) {
            if (soundTimer >= 3) {
                temp1 = true;
                audio.Play ();
                soundTimer = 0;
                yield return new WaitForSeconds (1);
            }
            soundTimer += 2 * Time.deltaTime;
        }
    }
}

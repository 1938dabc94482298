/*
 * Shapes the engine loop from the car's motor speed. FixedUpdate sets the pitch, eases and clamps
 * the volume against the master volume, and restarts the clip through playsound. Trigger contact
 * lowers audioup, which drops the pitch; leaving the trigger ramps it back up and follows the
 * car's x rotation through four quarter turns.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class EngineSound : MonoBehaviour
{
    public Car car;
    public float a;
    public float audioup;
    public bool terrain = true;
    private bool terrainexit;
    private bool terrainexit1;
    private bool half1;
    private bool half2;
    private bool half3;
    private bool half4;

    public virtual void FixedUpdate ()
    {
        float baseSpeed = 90;
        // Pitch is 1 at speed 90 with audioup 0 and 2 at speed 180. Speed 0 with audioup -10 gives
        // about -0.11, which is clamped up to 0.5.
        float pitch = Mathf.Clamp (1 + (car.motorSpeed + audioup - (baseSpeed)) / (baseSpeed),0.5f,2);
        audio.pitch = pitch;
        if (Input.GetAxis ("Vertical") == 0 && !(audio.volume < 0.5f)) {
            audio.volume = audio.volume - 0.0001f;
        }
        // With no throttle, volume drops 0.05 per step. With master 1 it falls to 0.55, snaps to
        // 0.7 and repeats, so it stays between about 0.6 and 0.7.
        if (car.motorInput == 0) {
            audio.volume = audio.volume - 0.05f;
        }
        if (car.motorInput != 0) {
            audio.volume = 1;
        }
        // Volume is held at most at master; dropping below master minus 0.4 snaps it to master
        // minus 0.3.
        if (audio.volume > MTGlobals.uni_mastervolume) {
            audio.volume = MTGlobals.uni_mastervolume;
        }
        if (audio.volume < (MTGlobals.uni_mastervolume - 0.4f)) {
            audio.volume = MTGlobals.uni_mastervolume - 0.3f;
        }
        if (half4) {
            half4 = false;
        }
        // After an exit, audioup climbs 2 per step up to 20, so from -10 it takes 15 steps.
        if (terrainexit) {
            audioup += 2;
        }
        if (audioup >= 20) {
            terrainexit = false;
            audioup = 20;
        }
        if (terrainexit1) {
            // Each stage needs the one before it: the x angle must pass through 0–90, 90–180,
            // 180–270 and 270–360 in order to set half4, which is cleared on the next step.
            if (!(Mathf.Clamp (transform.eulerAngles.x,0,90) != transform.eulerAngles.x)) {
                half1 = true;
            }
            if (!(Mathf.Clamp (transform.eulerAngles.x,90,180) != transform.eulerAngles.x) && (half1)) {
                half2 = true;
                half3 = false;
                half1 = false;
            }
            if (!(Mathf.Clamp (transform.eulerAngles.x,180,270) != transform.eulerAngles.x) && (half2)) {
                half3 = true;
                half1 = false;
                half2 = false;
            }
            if (!(Mathf.Clamp (transform.eulerAngles.x,270,360) != transform.eulerAngles.x) && (half3)) {
                half4 = true;
                half2 = false;
                half1 = false;
                half3 = false;
            }
        }
        StartCoroutine_Auto (playsound ());
    }

    public virtual void OnTriggerStay (Collider other)
    {
        if (car.motorInput >= 20 && !(car.motorInput > (50))) {
            audioup = -5;
        }
        audioup = -10;
        terrainexit = false;
        terrainexit1 = false;
        half4 = false;
    }

    public virtual void OnTriggerExit (Collider other)
    {
        terrainexit = true;
        terrainexit1 = true;
    }

    public virtual IEnumerator playsound ()
    {
        // This runs every physics step, and a gains 2 x deltaTime per call, so the clip restarts
        // about every 2 seconds.
        if (a >= 4) {
            audio.Play ();
            a = 0;
            yield return new WaitForSeconds (1);
        }
        a += 2 * Time.deltaTime;
    }
}

/*
 * On entering any trigger, spawns smoke if the other object has CollisionSoundEffect, removes
 * FloatableWater and WaterSpume from that object, and plays the clip. temp1 blocks a replay until
 * an exit that comes after enough trigger contact clears it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class Car_engine_tyer_Sound : MonoBehaviour
{
    public Car car;
    public GameObject smookk;
    private bool temp1;
    private float timer;
    private float soundTimer = 3;

    public virtual void Start ()
    {
        timer = 0;
        audio.volume = MTGlobals.uni_mastervolume;
    }

    public virtual void OnTriggerEnter (Collider other)
    {
        CollisionSoundEffect soundEffect = ((CollisionSoundEffect)(other.gameObject.GetComponent (typeof(CollisionSoundEffect))));
        FloatableWater floatable = ((FloatableWater)(other.gameObject.GetComponent (typeof(FloatableWater))));
        WaterSpume spume = ((WaterSpume)(other.gameObject.GetComponent (typeof(WaterSpume))));
        if ((bool)(soundEffect)) {
            UnityEngine.Object.Instantiate (smookk,transform.position,transform.rotation);
        }
        if ((bool)(floatable) || (bool)(spume)) {
            UnityEngine.Object.Destroy (floatable);
            UnityEngine.Object.Destroy (spume);
        }
        // Setting the timer to 3 makes playsound play immediately, unless temp1 still blocks it.
        soundTimer = 3;
        StartCoroutine_Auto (playsound ());
    }

    public virtual void OnTriggerStay (Collider other)
    {
        // Adds 2 x deltaTime per stay call. An exit once this passes 0.05, about 0.025 seconds of
        // contact, re-arms the sound; otherwise the total carries over to the next contact.
        timer += 2 * Time.deltaTime;
    }

    public virtual void OnTriggerExit (Collider other)
    {
        if (!(timer <= 0.05f)) {
            temp1 = false;
            timer = 0;
        }
    }

    public virtual IEnumerator playsound ()
    {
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

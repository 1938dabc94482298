/*
 * Plays a hit sound and spawns smoke particles while this trigger touches something, but only when
 * the car's absolute forward speed is above 1 and the blur flag is 0.
 */
using System;
using UnityEngine;

[System.Serializable]
public class Spark : MonoBehaviour
{
    public ParticleEmitter smookk;
    public ParticleEmitter exp;
    public Car car;
    private double temp;

    public virtual void Start ()
    {
        audio.volume = MTGlobals.uni_mastervolume;
    }

    public virtual void Update ()
    {
        // Cached each frame as the absolute z velocity, for use by the trigger callbacks.
        temp = Mathf.Abs (car.rigidbody.velocity.z);
    }

    public virtual void OnTriggerEnter (Collider other)
    {
        audio.volume = MTGlobals.uni_mastervolume;
        audio.Play ();
        if (!(temp <= 1) && MTGlobals.uni_camera_Blur == 0) {
            audio.Play ();
            exp = ((ParticleEmitter)(UnityEngine.Object.Instantiate (smookk,transform.position,transform.rotation)));
        }
    }

    public virtual void OnTriggerStay (Collider other)
    {
        // Spawns a new emitter when none exists or the last one has stopped emitting. An exit
        // stops the current one.
        if ((!(bool)(exp) || !exp.emit) && !(temp <= 1) && MTGlobals.uni_camera_Blur == 0) {
            exp = ((ParticleEmitter)(UnityEngine.Object.Instantiate (smookk,transform.position,transform.rotation)));
        }
    }

    public virtual void OnTriggerExit (Collider other)
    {
        if ((bool)(exp)) {
            exp.emit = false;
        }
    }
}

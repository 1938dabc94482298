using System;
using UnityEngine;

[System.Serializable]
public class Wheel : MonoBehaviour
{
    public Car car;
    public bool driven;
    public float speed;

    /// <summary>
    /// A driven wheel turns its hinge motor at the car's motor speed, pushing with the car's
    /// current motor torque. Car links itself and sets driven and speed.
    /// </summary>
    public virtual void FixedUpdate ()
    {
        if (driven && car && hingeJoint) {
            JointMotor motor = hingeJoint.motor;
            motor.targetVelocity = speed;
            motor.force = car.motorTorque;
            hingeJoint.motor = motor;
            hingeJoint.useMotor = true;
        }
    }
}

/*
 * Serializable set of driver tuning values. Every float defaults to 1 and avoidTrackLimits
 * defaults to true, so Unity can show and save them as one grouped field.
 */
using System;
using UnityEngine;

[Serializable]
public class DriverTraits
{
    public float speed = 1f;
    public float aggressiveness = 1f;
    public float anticipation = 1f;
    public float steeringSensibility = 1f;
    public float driftThreshold = 1f;
    public float driftBraking = 1f;
    public float driftCounterSteering = 1f;
    public bool avoidTrackLimits = true;
    public float trackLimitsBraking = 1f;
    public float trackLimitsSteering = 1f;
}

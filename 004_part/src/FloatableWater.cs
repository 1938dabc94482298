using System;
using UnityEngine;

/// <summary>
/// Water volume a Boat floats on: the top of its trigger collider is the surface, and the three
/// sine waves (x and y motion per frequency) and the drag factor are read by the boat.
/// </summary>
[System.Serializable]
public class FloatableWater : MonoBehaviour
{
	public float waveXMotion1;
	public float waveYMotion1;
	public float waveFreq1;
	public float waveXMotion2;
	public float waveYMotion2;
	public float waveFreq2;
	public float waveXMotion3;
	public float waveYMotion3;
	public float waveFreq3;
	public float waterDragFactor = 1;
}

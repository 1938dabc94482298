/*
 * Serializable record of one particle's position, velocity, extent, current intensity and starting
 * intensity.
 */
using System;
using UnityEngine;
[Serializable]
public class FoamParticle
{
	public Vector3 pos;

	public Vector3 velo;

	public Vector3 ext;

	public float intensity;

	public float startIntensity;

	public FoamParticle()
	{
	}
}

/*
 * Sets this object's audio volume every frame to game5.musicVolume percent, so 20 gives 0.2.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class sound : MonoBehaviour
{
	public virtual void Update()
	{
		audio.volume = 0.01f * (float)game5.musicVolume;
	}

	public virtual void Main()
	{
	}
}

using System;
using UnityEngine;

[Serializable]
public class snow : MonoBehaviour
{
	public bool display = true;

	public virtual void Update()
	{
		// The snow particles are emitted only while display is set; underwater_detection clears it.
		if ((bool)particleEmitter)
		{
			particleEmitter.emit = display;
		}
	}
}

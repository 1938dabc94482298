/*
 * Trigger that, when a carbody enters, sets MTGlobals.PlayerStuck to 1 if checkpoint is 1, and
 * otherwise sets MTGlobals.reset to 1.
 */
using System;
using UnityEngine;
[Serializable]
public class bn : MonoBehaviour
{
	public bn()
	{
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		carbody carbody = (carbody)other.gameObject.GetComponent(typeof(carbody));
		if ((bool)carbody)
		{
			if (MTGlobals.checkpoint == 1)
			{
				MTGlobals.PlayerStuck = 1;
			}
			else
			{
				MTGlobals.reset = 1;
			}
		}
	}

	public virtual void Main()
	{
	}
}

/*
 * Trigger that sets MTGlobals.PlayerStuck to 1 when any part of the player's vehicle enters,
 * recognised by any of eight component types. If backspace is pressed on the same frame, the flag
 * is cleared to 0 instead.
 */
using System;
using UnityEngine;
[Serializable]
public class struck_point : MonoBehaviour
{
	public struck_point()
	{
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		carbody carbody = (carbody)other.gameObject.GetComponent(typeof(carbody));
		Wheel wheel = (Wheel)other.gameObject.GetComponent(typeof(Wheel));
		Car car = (Car)other.gameObject.GetComponent(typeof(Car));
		DestoryMe destoryMe = (DestoryMe)other.gameObject.GetComponent(typeof(DestoryMe));
		DestoryMeWheel1 destoryMeWheel = (DestoryMeWheel1)other.gameObject.GetComponent(typeof(DestoryMeWheel1));
		DestoryMeWheel2 destoryMeWheel2 = (DestoryMeWheel2)other.gameObject.GetComponent(typeof(DestoryMeWheel2));
		DestoryMeWheel3 destoryMeWheel3 = (DestoryMeWheel3)other.gameObject.GetComponent(typeof(DestoryMeWheel3));
		Car_engine_tyer_Sound car_engine_tyer_Sound = (Car_engine_tyer_Sound)other.gameObject.GetComponent(typeof(Car_engine_tyer_Sound));
		// Each GetComponent result tests false when missing, so an object carrying none of these
		// components is ignored.
		if ((bool)carbody || (bool)wheel || (bool)car || (bool)destoryMe || (bool)destoryMeWheel || (bool)destoryMeWheel2 || (bool)destoryMeWheel3 || (bool)car_engine_tyer_Sound)
		{
			MTGlobals.PlayerStuck = 1;
			// GetKeyDown is true only on the frame of the press, so this clears the flag only when
			// the press falls on the entry frame.
			if (Input.GetKeyDown("backspace"))
			{
				MTGlobals.PlayerStuck = 0;
			}
		}
	}

	public virtual void Main()
	{
	}
}

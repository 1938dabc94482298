/*
 * Shows one of four wheel prefabs as a child of this object, chosen by MTGlobals.selectWheels from
 * 1 to 4. Start turns an unset 0 into 1. Each frame the branch for the selected number spawns its
 * prefab if its state is 1, then destroys the other three copies. Any other value leaves the
 * current wheel as it is.
 */
using System;
using UnityEngine;
[Serializable]
public class WheelSelection : MonoBehaviour
{
	public GameObject Wheel1;
	public GameObject Wheel2;
	public GameObject Wheel3;
	public GameObject Wheel4;
	private GameObject selectionwheel1;
	private GameObject selectionwheel2;
	private GameObject selectionwheel3;
	private GameObject selectionwheel4;

	private int wheel1State;

	private int wheel2State;

	private int wheel3State;

	private int wheel4State;

	public WheelSelection()
	{
		wheel1State = 1;
		wheel2State = 1;
		wheel3State = 1;
		wheel4State = 1;
	}

	public virtual void Start()
	{
		if (MTGlobals.selectWheels == 0)
		{
			// Without this, 0 would match no branch in Update and no wheel would appear.
			MTGlobals.selectWheels = 1;
		}
	}

	public virtual void Update()
	{
		// A state of 1 means the wheel may be spawned and 2 means it is already shown; spawning
		// re-arms every other wheel, so switching back to any wheel spawns it again.
		if (MTGlobals.selectWheels == 1 && wheel1State == 1)
		{
			// Example: when selectWheels changes from 1 to 3, the third branch spawns Wheel3,
			// destroys the Wheel1 copy and resets wheel1State to 1, so a later switch back to 1
			// spawns Wheel1 again.
			selectionwheel1 = (GameObject)Instantiate(Wheel1, transform.position, transform.rotation);
			Destroy(selectionwheel2);
			Destroy(selectionwheel3);
			Destroy(selectionwheel4);
			wheel1State = 2;
			wheel2State = 1;
			wheel3State = 1;
			wheel4State = 1;
			// Parenting after Instantiate keeps the wheel at this object's position and makes it
			// move with this object from then on.
			selectionwheel1.transform.parent = transform;
		}
		if (MTGlobals.selectWheels == 2 && wheel2State == 1)
		{
			selectionwheel2 = (GameObject)Instantiate(Wheel2, transform.position, transform.rotation);
			Destroy(selectionwheel1);
			Destroy(selectionwheel3);
			Destroy(selectionwheel4);
			wheel2State = 2;
			wheel1State = 1;
			wheel3State = 1;
			wheel4State = 1;
			selectionwheel2.transform.parent = transform;
		}
		if (MTGlobals.selectWheels == 3 && wheel3State == 1)
		{
			selectionwheel3 = (GameObject)Instantiate(Wheel3, transform.position, transform.rotation);
			Destroy(selectionwheel1);
			Destroy(selectionwheel2);
			Destroy(selectionwheel4);
			wheel3State = 2;
			wheel1State = 1;
			wheel4State = 1;
			wheel2State = 1;
			selectionwheel3.transform.parent = transform;
		}
		if (MTGlobals.selectWheels == 4 && wheel4State == 1)
		{
			selectionwheel4 = (GameObject)Instantiate(Wheel4, transform.position, transform.rotation);
			Destroy(selectionwheel1);
			Destroy(selectionwheel3);
			Destroy(selectionwheel2);
			wheel4State = 2;
			wheel2State = 1;
			wheel1State = 1;
			wheel3State = 1;
			selectionwheel4.transform.parent = transform;
		}
	}

	public virtual void Main()
	{
	}
}

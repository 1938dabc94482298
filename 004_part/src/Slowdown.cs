/*
 * Trigger zone that sets the shared slowdown flag to 1 when a car body enters. It resets the flag
 * to 0 when any collider leaves, whether or not it is a car.
 */
using UnityEngine;

[System.Serializable]
public class Slowdown : MonoBehaviour

{

#region Globals

private object carmotorspeed;
private object carmaxmotorspeed;
private bool ones=true;
#endregion

#region Functions

void  OnTriggerEnter (Collider other)

{
	
carbody a = other.gameObject.GetComponent(typeof(carbody)) as carbody ;

if (a && ones==true)
MTGlobals.carmotorspeed1 = 1;

}

void  OnTriggerExit (Collider other)

{

 MTGlobals.carmotorspeed1 = 0;
}

#endregion
}

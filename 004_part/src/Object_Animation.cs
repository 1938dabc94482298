/*
 * Spins its object about the local Y axis at 45 degrees per second, updating only while a camera
 * renders it.
 */
using UnityEngine;

[System.Serializable]
public class Object_Animation : MonoBehaviour

{

	
	
	#region Globals
	
	#endregion
	
	#region Functions
	
	void  Update ()

	{

		transform.Rotate(0,45*Time.deltaTime, 0);
	}


    void OnBecameVisible()
    {
        enabled = true;
    }
    void OnBecameInvisible()
    {
        enabled = false;
    }




	#endregion
}

/*
 * Spins backward about the local X axis at speed degrees per second, matches its audio to master
 * volume, and updates only while visible.
 */
using UnityEngine;

[System.Serializable]
public class Object_Animation2 : MonoBehaviour

{
	public int speed=45;
	
		
		#region Globals
		
		#endregion
		
		#region Functions
		
		void  Update ()
		
		{
		
		audio.volume = MTGlobals.uni_mastervolume;
			transform.Rotate(-(speed*Time.deltaTime), 0,0);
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

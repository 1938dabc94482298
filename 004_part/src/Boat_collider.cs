/*
 * Tells a Boat that hits it to hide its hint, both now and on every later physics step.
 */
using UnityEngine;
[System.Serializable]
public class Boat_collider : MonoBehaviour
{
	public Boat boat;
	 public void OnCollisionEnter (  Collision collision){
	
		Boat truc = (Boat)collision.gameObject.GetComponent(typeof(Boat));
	   	if(truc)
		{
			truc.display1 = true;
		    truc.display = false;
		}
		
		
	}
}

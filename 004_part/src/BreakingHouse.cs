/*
 * Breaks a house apart the first time a car, car body or wheel enters its trigger. It wakes
 * physics on every BreakingHouse_parts child, sets the shared Doller reward from
 * MTGlobals.CarMotorspeed, spawns the particle prefab matching that reward, plays its sound and
 * removes itself after 15 seconds.
 */
using UnityEngine;
using System.IO;[System.Serializable]
public class BreakingHouse : MonoBehaviour
{
	 /// <summary>
	 /// Cleared on the first qualifying entry, so later trigger entries do nothing.
	 /// </summary>
	 bool ones = true;
	
	     public GameObject explosion;
	 public GameObject dollerparticel10;
	public GameObject dollerparticel20;
	public GameObject dollerparticel30;
	public GameObject dollerparticel50;
	public GameObject dollerparticel60;
	public GameObject dollerparticel80;
	public GameObject dollerparticel100;
	
	public float        soundVolume = 5;
	public object explosion1;

    public void Start (){
    audio.volume = MTGlobals.uni_mastervolume;
	
    }
    public void OnTriggerEnter ( Collider other  ){
		
		carbody cody = (carbody)other.gameObject.GetComponent(typeof(carbody));
		Car scrip = (Car)other.gameObject.GetComponent(typeof(Car));
		Wheel Wscript = (Wheel)other.gameObject.GetComponent(typeof(Wheel));

	    if(cody || Wscript ||scrip)
		 {if (ones == true)
		    {
		
		     Component[] ba = GetComponentsInChildren(typeof(BreakingHouse_parts));
		     foreach(BreakingHouse_parts parto in ba)
		     {
			  // Each part adds its Rigidbody in its own next Update.
			  parto.rigenable = true;
		     }

	      ones = false;
		
		// Speeds above 20 up to 59 pay doller1 and speeds above 60 pay doller2; a speed of 20 or
		// less, or one above 59 up to 60, leaves Doller at its earlier value.
		if(MTGlobals.CarMotorspeed >  20 && MTGlobals.CarMotorspeed <= 59)
		    {
				  MTGlobals.Doller = MTGlobals.doller1;
		    	MTGlobals.Dollerdisplay = MTGlobals.doller1;


			}
 
       	if(MTGlobals.CarMotorspeed >  60)
		{
			MTGlobals.Doller = MTGlobals.doller2;
		    MTGlobals.Dollerdisplay = MTGlobals.doller2;

		}
		
		GameObject part = null;

	    	// Only these amounts have a prefab, so any other Doller value spawns nothing.
	    	if(MTGlobals.Doller == 10 )part = (GameObject) Instantiate(dollerparticel10, transform.position, transform.rotation);
			if(MTGlobals.Doller == 20 )part = (GameObject) Instantiate(dollerparticel20, transform.position, transform.rotation);
			if(MTGlobals.Doller == 30 )part = (GameObject) Instantiate(dollerparticel30, transform.position, transform.rotation);
			if(MTGlobals.Doller == 50 )part = (GameObject) Instantiate(dollerparticel50, transform.position, transform.rotation);
			if(MTGlobals.Doller == 60 )part = (GameObject) Instantiate(dollerparticel60, transform.position, transform.rotation);
			if(MTGlobals.Doller == 80 )part = (GameObject) Instantiate(dollerparticel80, transform.position, transform.rotation);
			if(MTGlobals.Doller == 100 )part = (GameObject) Instantiate(dollerparticel100, transform.position, transform.rotation);
		
		  
		audio.Play();

	    Destroy(gameObject, 15);
		 
	}

		   }
	   }
}

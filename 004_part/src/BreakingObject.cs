/*
 * Breaks an object the first time a car body or wheel enters its trigger, marking each
 * BreakingObject_Child with coll1. Within the two speed bands it also marks the children with
 * coll, spawns the explosion, plays the sound and sets Doller from doller1 or doller2. The
 * particle prefab matching Doller is spawned in every case, so a hit outside the bands spawns the
 * prefab for whatever Doller already holds. Unlike BreakingHouse, it does not destroy itself.
 */
using UnityEngine;
using System.IO;[System.Serializable]
public class BreakingObject : MonoBehaviour
{
	
	 public AudioClip     sound;
	 public GameObject     explosion;
	 public GameObject dollerparticel10;
	public GameObject dollerparticel20;
	public GameObject dollerparticel30;
	public GameObject dollerparticel50;
	public GameObject dollerparticel60;
	public GameObject dollerparticel80;
	public GameObject dollerparticel100;
	
	
	
	public float        soundVolume = 5;
	public object explosion1;
	 /// <summary>
	 /// Set false on the first qualifying entry, so only one break happens.
	 /// </summary>
	 bool ones = true;
	public string filename;

    public void Start (){
    audio.volume = MTGlobals.uni_mastervolume;
	
    }
    public void OnTriggerEnter ( Collider other  ){
		carbody cody = (carbody)other.gameObject.GetComponent(typeof(carbody));
		Wheel Wscript = (Wheel)other.gameObject.GetComponent(typeof(Wheel));
	    if( cody || Wscript)
		 {if (ones == true)
		    {
		
		     Component[] ba = GetComponentsInChildren(typeof(BreakingObject_Child));
		     foreach(BreakingObject_Child parto in ba)
		     {
			  // coll1 marks every child on any qualifying hit, while coll, set below, is set only
			  // on hits inside a speed band.
			  parto.coll1 = true;
			   
		     }

	      ones = false;
		
		// The bands match BreakingHouse: above 20 up to 59, and above 60.
		if( MTGlobals.CarMotorspeed >  20 && MTGlobals.CarMotorspeed <= 59  )
		    {
				  MTGlobals.Doller = MTGlobals.doller1;
		    	MTGlobals.Dollerdisplay = MTGlobals.doller1;
		    Component[] ba1 = GetComponentsInChildren(typeof(BreakingObject_Child));
		     foreach(BreakingObject_Child parto1 in ba1)
		     {
			  parto1.coll = true;
			   
		     }

		     // The explosion prefab is optional; without one, only the sound plays.
		     if(explosion) explosion1 = (GameObject) Instantiate(explosion, transform.position, transform.rotation);
		audio.Play();

			}
 
       if(MTGlobals.CarMotorspeed >  60)
		{
			MTGlobals.Doller = MTGlobals.doller2;
		    MTGlobals.Dollerdisplay = MTGlobals.doller2;
Component[] ba2 = GetComponentsInChildren(typeof(BreakingObject_Child));
		     foreach(BreakingObject_Child parto2 in ba2)
		     {
			  parto2.coll = true;
			   
		     }

		              	if(explosion) explosion1 = (GameObject) Instantiate(explosion, transform.position, transform.rotation);
		audio.Play();
		}

	 GameObject part = null;
	    	// Amounts without a listed prefab spawn nothing.
	    	if(MTGlobals.Doller == 10 )part = (GameObject) Instantiate(dollerparticel10, transform.position, transform.rotation);
			if(MTGlobals.Doller == 20 )part = (GameObject) Instantiate(dollerparticel20, transform.position, transform.rotation);
			if(MTGlobals.Doller == 30 )part = (GameObject) Instantiate(dollerparticel30, transform.position, transform.rotation);
			if(MTGlobals.Doller == 50 )part = (GameObject) Instantiate(dollerparticel50, transform.position, transform.rotation);
			if(MTGlobals.Doller == 60 )part = (GameObject) Instantiate(dollerparticel60, transform.position, transform.rotation);
			if(MTGlobals.Doller == 80 )part = (GameObject) Instantiate(dollerparticel80, transform.position, transform.rotation);
			if(MTGlobals.Doller == 100 )part = (GameObject) Instantiate(dollerparticel100, transform.position, transform.rotation);

		}
	   }
	}
}

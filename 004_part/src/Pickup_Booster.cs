/*
 * Respawning booster pickup that sets the shared booster level to powervalue. After it is picked
 * up, a timer rising by 2 per second respawns the visual and re-arms it once the timer passes 25,
 * which takes about 12.5 seconds.
 */
using UnityEngine;

 

[System.Serializable]
public class Pickup_Booster : MonoBehaviour

{
	
	public AudioClip sound;	
	public float soundVolume=1;
	private GameObject powerbooster;
	public GameObject explosion;
	private object exp;
	public GameObject Power;
	private bool emite = false;
	private bool ontri = true;
	private float a=0;
	public int powervalue = 40;
	public GameObject paren=null;

	#region Functions
	
	void  Start ()
	
	{
		soundVolume = MTGlobals.uni_mastervolume;
		powerbooster=(GameObject) Instantiate(Power,transform.position,transform.rotation);
		audio.volume=MTGlobals.uni_mastervolume*1;
		
		if(paren)
			powerbooster.transform.parent = paren.transform;
		
		
	}
	
	void Update ()
	{
		if(emite && a>25)
		{
			powerbooster=(GameObject) Instantiate(Power,transform.position,transform.rotation);
			a=0;
			emite=false;
			ontri=true;
			if(paren)
				powerbooster.transform.parent = paren.transform;
		}
		
		
		if(emite)
			a=a+(2*Time.deltaTime);
		
	}

	void  OnTriggerEnter (Collider col)

	{
	carbody carb = col.gameObject.GetComponent(typeof(carbody)) as carbody;
		
		// A car only triggers it when the shared level differs; for example, with powervalue 40
		// and the level already at 40, the car passes through with no effect.
		if(carb && ontri==true && MTGlobals.uni_PowerBoosters!=powervalue)
		{
	emite = true;	
	
	exp=(GameObject)Instantiate(explosion, transform.position, transform.rotation);
	Destroy(powerbooster);
	
	ontri = false;
	 MTGlobals.uni_PowerBoosters=powervalue;
	AudioSource.PlayClipAtPoint(sound, transform.position,MTGlobals.uni_mastervolume);
	
	
	audio.volume=MTGlobals.uni_mastervolume;
		}
	}


	#endregion
}

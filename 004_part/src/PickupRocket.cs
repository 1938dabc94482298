/*
 * Respawning rocket pickup. When a car body enters while it is armed, it spawns an explosion,
 * removes the visual, writes power into the shared rocket value, plays its own audio and starts a
 * timer. Update respawns the visual and re-arms the pickup once the timer passes reemittime.
 */
using UnityEngine;

[System.Serializable]
public class PickupRocket : MonoBehaviour

{
	public AudioClip sound;	
	public float soundVolume=1;
	private GameObject powerbooster;
	public GameObject explosion;
	private object exp;
	private object exp1;
	public GameObject Power;
	private bool emite = false;
	private bool ontri = true;
	private float a=0;
	public float power=10;
	public float reemittime=20;
	public GameObject paren=null;
	public GameObject expo=null;
	public GameObject obj=null;
	public Car car1;
	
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
		// Checked before the timer is advanced, so the respawn happens on the frame after the
		// timer first exceeds reemittime.
		if(emite && a>reemittime)
		{
			powerbooster=(GameObject) Instantiate(Power,transform.position,transform.rotation);
			a=0;
			emite=false;
			ontri=true;
			if(paren)
			powerbooster.transform.parent = paren.transform;
		}
		
		
		// The timer grows by 2 per second, so the default reemittime of 20 re-arms the pickup
		// after about 10 seconds.
		if(emite)
		a=a+(2*Time.deltaTime);
	
	}
	

	void  OnTriggerEnter (Collider col)

	{
		Vector3 a =transform.position;
		carbody carb = col.gameObject.GetComponent(typeof(carbody)) as carbody;
		
		if(carb && ontri==true)
		{
		emite=true;
		
	exp=(GameObject)Instantiate(explosion, transform.position, transform.rotation);
	Destroy(powerbooster);
	
	MTGlobals.uni_Powerexposion=power;
	ontri = false;
	if(obj)
	 Destroy(obj);
	audio.Play();
	audio.volume = MTGlobals.uni_mastervolume;
		}
	}


	#endregion
}

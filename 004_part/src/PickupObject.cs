/*
 * One-shot money pickup that spawns its visual effect at Start and parents it to paren if one is
 * set. When a car body enters the trigger, it spawns two effects, sets both money globals to 100,
 * and destroys the visual, the optional obj and itself.
 */
using UnityEngine;

[System.Serializable]
public class PickupObject : MonoBehaviour

{
	
	public AudioClip sound;
	public float soundVolume=1;
	private GameObject powerbooster;
	public GameObject explosion;
	public GameObject explosion1;
	private object exp;
	public GameObject Power;
	private bool emite = false;
	private bool ontri = true;
	private float a=0;
	public GameObject paren=null;
	public GameObject obj=null;
	
	#region Functions
	
	void  Start ()

	{
	soundVolume = MTGlobals.uni_mastervolume;
	powerbooster=(GameObject) Instantiate(Power,transform.position,transform.rotation);
	audio.volume=MTGlobals.uni_mastervolume*1;
	
	if(paren)
	powerbooster.transform.parent = paren.transform;
	
	}

	void  OnTriggerEnter (Collider col)

	{
	carbody carb = col.gameObject.GetComponent(typeof(carbody)) as carbody;
		
		if(carb && ontri==true)
		{
	exp=(GameObject)Instantiate(explosion, transform.position, transform.rotation);
	GameObject sp =(GameObject) Instantiate(explosion1, transform.position, transform.rotation);
	Destroy(powerbooster);
	
	// Blocks a second trigger, since Destroy only takes effect at the end of the frame.
	ontri = false;
	MTGlobals.Doller=100;
	MTGlobals.Dollerdisplay=100;
	if(obj)
	 Destroy(obj);
	Destroy(gameObject);
	
	
	
	audio.volume=MTGlobals.uni_mastervolume*2;
	// PlayClipAtPoint makes its own temporary source, so the clip keeps playing after this object
	// is destroyed.
	if (sound)
	AudioSource.PlayClipAtPoint(sound, transform.position,MTGlobals.uni_mastervolume*2);
		}
	}


	#endregion
}

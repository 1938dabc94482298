/*
 * Spawns a marker at an offset from the button at start and acts as a pressure pad. Any collider
 * entering pushes the button to local y a, and leaving raises it to b. A car body entering plays a
 * sound and removes the marker. On the first such entry it also plays every animation under
 * brigerot and sets enter, which Camera_Cutscene_Animation polls to run its cutscene.
 */
using System;
using UnityEngine;

[Serializable]
public class Button_Animation : MonoBehaviour {
	
	public GameObject button;
	
	public GameObject brigerot;
	
	public AudioClip sound;
	public AudioClip sound1;
	
	public float a = -1.981079f;
	public float b = -0.2048338f;

	public float mov1 = 972.892f;

	public float mov2 = 903.4747f;
	
	public float x;
	public float y;
	public float z;
	
	private object @object;
	
	public GameObject show;
	
	public Vector3 pos;
	public bool enter;
	
	private bool ones = true;
	
	public Camera_Cutscene_Animation cutscene;
	
	public float animationspeed = 1;
	
	
	public virtual void Start()
	{
		pos = new Vector3(transform.position.x + x, transform.position.y + y, transform.position.z + z);
		@object = (GameObject)Instantiate(show,pos,transform.rotation);
		audio.volume = MTGlobals.uni_mastervolume;
	}
	
	//Animation script
	public virtual void OnTriggerEnter(Collider other) {
		// The button moves down for any collider, not only cars.
		Vector3 buttonpos = button.transform.localPosition;
		buttonpos.y = a;
		button.transform.localPosition = buttonpos;
		carbody current;
		 Component[] temp;
		current = other.gameObject.GetComponent(typeof(carbody)) as carbody;
		if(current)
		{
		audio.PlayOneShot(sound);
		if(ones==true)
		{
		ones=false;
		temp = brigerot.GetComponentsInChildren(typeof(Animation));
		foreach(Animation anim in temp)
		{
		anim.Play();
		}
		enter = true;
		}
		Destroy((UnityEngine.Object)@object);
		}
			
	}
	
	public virtual void OnTriggerExit(Collider other)
	{
		Vector3 buttonpos = button.transform.localPosition;
		buttonpos.y = b;
		button.transform.localPosition = buttonpos;
	}
}

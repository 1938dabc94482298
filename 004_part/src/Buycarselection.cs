/*
 * Keeps one car model spawned at this object's position that matches the stored car choice, and
 * swaps it when the choice changes. Each frame the stored value picks a branch. The flag for that
 * car stops it spawning again, and the other three flags are reset so that switching back spawns
 * the car again.
 */
using System;
using UnityEngine;

[Serializable]
public class Buycarselection : MonoBehaviour {
	
	public GameObject car1;
	public GameObject car2;
	public GameObject car3;
	public GameObject car4;
	
	private GameObject powerbooster1;
	private GameObject powerbooster2;
	private GameObject powerbooster3;
	private GameObject powerbooster4;
	
	private bool one = true;
	private bool two = true;
	private bool three = true;
	private bool four = true;
	
	public virtual void Start()
	{
	// A stored value of 0 means no car has been chosen, so car 1 becomes the default.
	if(ProfilePrefs.GetInt("car") == 0)
	ProfilePrefs.SetInt("car",1);
	
	}
	
	public virtual void Update()
	{
	if(ProfilePrefs.GetInt("car") == 1 && one == true)
	{
	powerbooster1 = (GameObject)Instantiate(car1,transform.position,transform.rotation);
	if(powerbooster2)
	Destroy(powerbooster2);
	if(powerbooster3)
	Destroy(powerbooster3);
	if(powerbooster4)
	Destroy(powerbooster4);
	one = false;
	two = true;
	three = true;
	four = true;
	}
	// Example: when the choice changes from 1 to 2, flag two is still true, so car2 is spawned,
	// the car1 copy is destroyed, and one becomes true again for a later switch back.
	if(ProfilePrefs.GetInt("car") == 2 && two == true)
	{
	powerbooster2 = (GameObject)Instantiate(car2,transform.position,transform.rotation);
	if(powerbooster1)
	Destroy(powerbooster1);
	if(powerbooster3)
	Destroy(powerbooster3);
	if(powerbooster4)
	Destroy(powerbooster4);
	one = true;
	two = false;
	three = true;
	four = true;
	}
	if(ProfilePrefs.GetInt("car") == 3 && three == true)
	{
	powerbooster3 = (GameObject)Instantiate(car3,transform.position,transform.rotation);
	if(powerbooster1)
	Destroy(powerbooster1);
	if(powerbooster2)
	Destroy(powerbooster2);
	if(powerbooster4)
	Destroy(powerbooster4);
	one = true;
	two = true;
	three = false;
	four = true;
	}
	if(ProfilePrefs.GetInt("car") == 4 && four == true)
	{
	powerbooster4 = (GameObject)Instantiate(car4,transform.position,transform.rotation);
	if(powerbooster1)
	Destroy(powerbooster1);
	if(powerbooster2)
	Destroy(powerbooster2);
	if(powerbooster3)
	Destroy(powerbooster3);
	one = true;
	two = true;
	three = true;
	four = false;
	}
	
	}
}

/*
 * Spawns a medal effect for each shared coin value from 1 to 3, at most once per value, and
 * parents it to the object named Body, which is found at Start.
 */
using UnityEngine;

 

[System.Serializable]
public class Power_Booster_Medal : MonoBehaviour

{

	public GameObject Power1;
	public GameObject Power2;
	public GameObject Power3;
	public GameObject paren=null;

	private bool ontri1 = true;
	private bool ontri2 = true;
	private bool ontri3 = true;
	


void  Start ()
	
	{
	 paren =  GameObject.Find("Body");
	
	}
	
	void Update ()
	{
	GameObject obj=null;
	
	 if(MTGlobals.playercoin==1 && ontri1==true)
		{
	obj=(GameObject) Instantiate(Power1,transform.position,transform.rotation);
	ontri1=false;	
		}
		
		
	if(MTGlobals.playercoin==2 && ontri2==true)
		{
	obj=(GameObject) Instantiate(Power2,transform.position,transform.rotation);
	ontri2=false;	
		}
		
		
		if(MTGlobals.playercoin==3 && ontri3==true)
		{
	obj=(GameObject) Instantiate(Power3,transform.position,transform.rotation);
	ontri3=false;	
		}
		
	// obj is set only on a frame when a spawn happens, and parenting relies on Find having
	// returned an object.
	if(obj)
		obj.transform.parent = paren.transform;
		}
}

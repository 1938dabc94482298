/*
 * Acts as one debris piece of a breakable house. Once its parent sets rigenable, it gains a light,
 * sleeping Rigidbody; a car hit above speed 70 then wakes it, swaps its mesh, and destroys it
 * either at once or after 10 seconds.
 */
using UnityEngine;
using System.IO;[System.Serializable]
public class BreakingHouse_parts : MonoBehaviour
{
	public  float weg = 0.1f;
	public Mesh mes;
	public bool killme;
	public bool rigenable;
	
	 public void Update (){
		 if(rigenable){
		 gameObject.AddComponent("Rigidbody");
		 rigidbody.mass = 0.1f;
		 rigidbody.Sleep();
		
		 rigenable = false;
		 }
	 }
	public void OnCollisionEnter(Collision other) {
		Car scrip = (Car)other.gameObject.GetComponent(typeof(Car));
		carbody cody = (carbody)other.gameObject.GetComponent(typeof(carbody));

	if(cody || scrip ) if(MTGlobals.CarMotorspeed > 70){
		if (this)rigidbody.WakeUp();
		if (mes) ((MeshFilter)GetComponent(typeof(MeshFilter))).mesh = mes;
		if (killme==true)  Destroy(gameObject);
		if (killme==false) Destroy(gameObject,10);
	  
	}}
	
}

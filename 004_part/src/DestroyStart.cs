/*
 * Pressing the up arrow destroys this object one second later, and each press starts another
 * timer.
 */
using UnityEngine;
using System.Collections;

public class DestroyStart : MonoBehaviour {


	public void  Update (  ){
	     
      if ( Input.GetKeyDown(KeyCode.UpArrow) )
		StartCoroutine(StartDestroy());
	}
	
	
	public IEnumerator StartDestroy (){
		yield return new WaitForSeconds(1); 
        Destroy(this.gameObject);
	}
}

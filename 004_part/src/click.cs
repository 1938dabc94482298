/*
 * Scores a clicked object: while the shared turnOn flag is true, a click adds 100 to the mini-game
 * score and plays its sound. After 0.1 seconds it lowers KillRed.BlueCount and destroys the
 * object. Taps on Android and iOS start the same coroutine.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class click : MonoBehaviour
{

    public static bool turnOn = true;
    private bool clicked = false;

void  Start (){
	turnOn = true;
}

IEnumerator  OnMouseDown (){
	if(turnOn && !clicked){
		// Set before the wait, so repeat clicks during the 0.1 seconds count only once.
		clicked = true;
		CurrentMiniGame.Score += 100;
		GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(0.1f);
		KillRed.BlueCount --;
		Destroy(transform.gameObject);
	}
}

void  Update (){
	if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer){
		Ray tapRay  = Camera.main.ScreenPointToRay (Input.mousePosition);
		RaycastHit tapHit  = new RaycastHit ();	
		if( Input.GetMouseButtonUp(0) && Physics.Raycast(tapRay, out tapHit, 100)) {
			if (tapHit.collider.gameObject == this.gameObject){
				StartCoroutine(OnMouseDown());
			}
		}
	}
}
}

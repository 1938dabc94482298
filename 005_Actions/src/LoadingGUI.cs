/*
 * Each frame shows LoadingIcon only while a level is loading, and spins it about Y at 30 degrees
 * per second.
 */
using UnityEngine;

public class LoadingGUI : MonoBehaviour {
	
	public Transform LoadingIcon;
	private bool currentState;
	
	void Update () {
		currentState = Application.isLoadingLevel ;
		LoadingIcon.gameObject.SetActiveRecursively(currentState) ;
		if(currentState){
			LoadingIcon.Rotate(Vector3.up * 30 * Time.deltaTime);
		}
	}
}

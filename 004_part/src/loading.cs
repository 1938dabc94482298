/*
 * Loads the "scenes" level as soon as its object starts.
 */
using UnityEngine;

[System.Serializable]
public class loading : MonoBehaviour
{

void  Start (){
	ProgressLoadingLevel.loadLevel("scenes");
}	



}

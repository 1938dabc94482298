/*
 * Destroys its game object once no camera renders it anymore.
 */
using UnityEngine;

[System.Serializable]
public class birdDestroy : MonoBehaviour
{

void  OnBecameInvisible (){
	Destroy(transform.gameObject);
}
}

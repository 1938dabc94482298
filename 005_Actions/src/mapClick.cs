/*
 * loadMap only logs a message; no map is loaded.
 */
using UnityEngine;

public class mapClick : MonoBehaviour {

	void loadMap() {
		Debug.Log("Load main map");
	}
}

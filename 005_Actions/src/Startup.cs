/*
 * Moves straight on to the next scene as soon as it starts.
 */
using UnityEngine;

public class Startup : MonoBehaviour {
	void Start () {
		SceneManager.GotoNextScene();
	}
}

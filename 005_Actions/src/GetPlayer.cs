/*
 * On wake, records a fixed prefab name as the current player, then spawns that prefab from
 * Resources at a fixed point.
 */
using UnityEngine;

public class GetPlayer : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		PlayerPrefsAll.SetCurrentPlayerPrefab ("player&camera&Jumper_girl");
		GameObject.Instantiate(Resources.Load (PlayerPrefsAll.ReadCurrentPlayerName()), new Vector3(0,6,30), Quaternion.identity);
	}
}

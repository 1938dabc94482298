using UnityEngine;

[System.Serializable]
public class OptionsManager : MonoBehaviour
{
	static public bool isVibration = true;	// Vibrate the device when a goal is let in
}

// Stand-in for the Unity Logs Viewer's Reporter (no log window: OnGUIDraw draws nothing).
using UnityEngine;

public class Reporter : MonoBehaviour
{
	public void OnGUIDraw() { }
}

// Stand-in for the Unity Logs Viewer's Reporter: collects the log lines written since it woke, and OnGUIDraw draws
// them as one label a line.
using UnityEngine;

public class Reporter : MonoBehaviour
{
	int first;

	void Awake() { first = Host.Log.Count; }

	public void OnGUIDraw()
	{
		for (int i = first; i < Host.Log.Count; i++) GUI.Label(new Rect(0, (i - first) * 20, Screen.width, 20), Host.Log[i]);
	}
}

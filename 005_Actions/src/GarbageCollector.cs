using UnityEngine;

public class GarbageCollector : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Forces a full collection on every 30th frame, about twice a second at 60 fps.
		if(Time.frameCount%30==0)
		{
			System.GC.Collect();
		}
	}
}

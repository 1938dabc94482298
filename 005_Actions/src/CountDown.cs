using UnityEngine;

/// <summary>
/// Round timer counting down from count seconds since the level loaded.
/// </summary>
public class CountDown : MonoBehaviour {

	public float count = 30;
	public float countDown;
	
	public NextLevel levelScript;
	
	public int loadedLevel;
	
	public GUISkin customSkin;

	// Use this for initialization
	void Start () 
	{
		loadedLevel = Application.loadedLevel;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Goes negative once the time runs out; nothing clamps it.
		countDown = count - Time.timeSinceLevelLoad;
	}
	
	void OnGUI()
	{
	}
}

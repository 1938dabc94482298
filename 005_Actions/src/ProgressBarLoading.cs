/*
 * Starts an asynchronous load of the ThemePark_main scene and logs its progress repeatedly until
 * loading finishes.
 */
using UnityEngine;
using System.Collections;

public class progressBarLoading : MonoBehaviour 
{
	public UILabel progressLabel;
	public GameObject manager;
	private string levelToLoad;

	void Start()
	{
		levelToLoad = "ThemePark_main";
		// Kept alive across the scene load so the coroutine keeps running.
		DontDestroyOnLoad (this);
		StartCoroutine (loadWithProgress());
	}

	IEnumerator loadWithProgress()
	{
		AsyncOperation async = ProgressLoadingLevel.loadLevel(levelToLoad);

		while (!async.isDone) // Does NOT return true until the level has completely loaded
		{
			Debug.Log("%: " + async.progress);
			yield return new WaitForSeconds(0);
		}
	}
}

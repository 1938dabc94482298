/*
 * Keeps one persistent progress-bar object, built from a Resources prefab on first use and kept
 * across scene loads, which loads scenes and records each named load on a stack so a later call
 * can go back to the previous scene. The static loadLevel and loadPrevLevel calls reach that
 * object's component through progressBar. Asynchronous named loads show the object and disconnect
 * any network session first, and Update hides it once the load finishes. Synchronous loads hide it
 * at once and return null.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ProgressLoadingLevel : MonoBehaviour
{
	public static Texture2D lastScreenSpace = null;
	public static GameObject progressBar;
	
	public static string sceneToBeLoaded = string.Empty;
	
	/// <summary>
	/// Set only by asynchronous named loads; Update polls it, and once it reports done the object
	/// is hidden on every frame until a later load replaces it.
	/// </summary>
	private AsyncOperation asyncOperation;
    private bool called = false;
    
	/// <summary>
	/// Stack of named loads, newest last; each call to the static named loadLevel pushes one entry.
	/// </summary>
	public List<LevelLoadInfo> levelList = new List<LevelLoadInfo>();

    private void addLevelInfo(string levelName, bool sync)
    {
        levelList.Add(new LevelLoadInfo(levelName, sync));
    }

    private AsyncOperation LoadPrevLevel()
    {
        const string MAIN_MENU_NAME = "mainMenu";

        string levelName = MAIN_MENU_NAME;
        bool sync = false;

        int lastItemIndex = levelList.Count - 1;

        // Example with [A, B, C]: C, the current scene, is removed, then B is read and removed,
        // and loadLevel pushes B again, which leaves [A, B]. With one entry or none, the list is
        // left as it is and "mainMenu" is loaded asynchronously.
        if (levelList.Count > 1)
        {
            levelList.RemoveAt(lastItemIndex);
            levelName = levelList[lastItemIndex - 1].name;
            sync = levelList[lastItemIndex - 1].sync;
            levelList.RemoveAt(lastItemIndex - 1);
        }
        else
        {
            Debug.LogError("no load stack");
        }

        return loadLevel(levelName, sync);
    }

	private IEnumerator waitForEnd()
	{
		yield return new WaitForEndOfFrame ();
	}

	private void screenShot()
	{
		StartCoroutine (waitForEnd ());
		lastScreenSpace = new Texture2D (Screen.width, Screen.height, TextureFormat.RGB24, false);
		lastScreenSpace.ReadPixels (new Rect (0.0f, 0.0f, Screen.width, Screen.height), 0, 0, false);
		lastScreenSpace.Apply ();	
		Application.LoadLevel("EmptyScene");
	}
	
	private void ShowHide(bool val)
	{
		gameObject.SetActiveRecursively(val);
	}
	
	private void Update()
	{
		if (asyncOperation != null && asyncOperation.isDone)
		{
			ShowHide(false);
		}
	}

    public static AsyncOperation loadLevel(int levelId)
    {
        return loadLevel(levelId, false);
    }

    /// <summary>
    /// The integer overloads skip the progress bar and the stack, so loadPrevLevel never returns to
    /// scenes loaded this way.
    /// </summary>
    public static AsyncOperation loadLevel(int levelId, bool sync)
    {
        if (sync)
        {
            Application.LoadLevel(levelId);
            return null;
        }
        else
        {
            return Application.LoadLevelAsync(levelId);
        }
    }

    public static AsyncOperation loadLevel(string levelName)
    {
        return loadLevel(levelName, false);
    }


    public static AsyncOperation loadLevel(string levelName, bool sync)
    {
        // Creates the persistent holder on first use. The GetComponent call below relies on the
        // prefab carrying this component.
        if (progressBar == null)
        {
            //Application is already depending on this plugin,
            //cannot access strings, constants, or other stuff
            //from the application
            GameObject levelLoad = Resources.Load("prefs/progressBarMeshed", typeof(GameObject)) as GameObject;
            progressBar = Instantiate(levelLoad) as GameObject;
            DontDestroyOnLoad(progressBar);
        }

        ProgressLoadingLevel progressLoadingLevel = progressBar.GetComponent<ProgressLoadingLevel>();
        progressLoadingLevel.addLevelInfo(levelName, sync);
        return progressLoadingLevel.LoadLevel(levelName, sync);
    }

    public static AsyncOperation loadPrevLevel()
    {
        if (progressBar == null)
        {
            //Application is already depending on this plugin,
            //cannot access strings, constants, or other stuff
            //from the application
            GameObject levelLoad = Resources.Load("prefs/progressBarMeshed", typeof(GameObject)) as GameObject;
            progressBar = Instantiate(levelLoad) as GameObject;
            DontDestroyOnLoad(progressBar);
        }

        ProgressLoadingLevel progressLoadingLevel = progressBar.GetComponent<ProgressLoadingLevel>();
        return progressLoadingLevel.LoadPrevLevel();
    }

    private AsyncOperation LoadLevel(string levelName, bool sync)
    {
        if (sync)
        {
            Application.LoadLevel(levelName);
            ShowHide(false);
            return null;
        }
        else
        {
            // Shown before the load begins; Update hides it when the operation completes.
            ShowHide(true);

            if (Network.isServer || Network.isClient)
            {
                Debug.Log("Disconnecting from Server");
                Network.Disconnect();
            }

            asyncOperation = Application.LoadLevelAsync(levelName);

            return asyncOperation;
        }
    }
    
    [System.Serializable]
    public class LevelLoadInfo
    {
        public string name;
        public bool sync;

        public LevelLoadInfo(string LevelName, bool Sync)
        {
            name = LevelName;
            sync = Sync;
        }
    }

}

/*
 * Runs the shared pause menu and back navigation, working through the static CurrentMiniGame
 * state, the GUI_Manager scene names and Time.timeScale. Pause freezes time, marks the mini-game
 * paused and swaps the pause button for the resume button and menu. Resume undoes this and shows
 * the home button only in scenes whose name contains "menu". Setup resumes and works out where
 * Back should lead. Back adds an unfinished score to the player's money before loading that scene.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class CommonGUI : MonoBehaviour {
    public GameObject PauseButton;
    public GameObject ResumeButton;
    public GameObject HomeButton;
    public GameObject[] PauseMenu;
    public string BackToScene;
	
	private GameObject[] AllAudioSources;
	private List<GameObject> activeAudioSources = new List<GameObject>();
	
	private void Setup()
	{
        Resume();

        BackToScene = GUI_Manager.PreviousScene;

        // The scene name is split at underscores. If "Puzzle" is in MiniGameNames, "Puzzle_Level3"
        // leads back to "Puzzle_Menu", while "Puzzle_menu" leads to
        // SceneDatabase.MiniGameMapScenes["Puzzle"]. Any other scene keeps
        // GUI_Manager.PreviousScene.
        var temp = GUI_Manager.CurrentScene.Split('_');
        if (temp.Length > 0 && MiniGameScoreHandler.MiniGameNames.Contains(temp[0]))
        {
            if (temp.Length > 1 && (temp[1] == "menu" || temp[1] == "Menu"))
            {
                BackToScene = SceneDatabase.MiniGameMapScenes[temp[0]];
            }
            else
            {
                BackToScene = temp[0] + "_Menu";
            }
        }
        Debug.Log(BackToScene);

	}

	/// <summary>
	/// The first time a level started from its game's menu is finished, its result is saved, a won
	/// level as game over. Saving ends the run, so it happens once.
	/// </summary>
	void Update()
	{
		if (CurrentMiniGame.Finished && ProfilePrefs.GetInt(CurrentMiniGame.Name + "_GameOver", 1) == 0)
			MiniGameScoreHandler.SubmitMiniGameScore(CurrentMiniGame.Name, CurrentMiniGame.Score, CurrentMiniGame.Won);
	}

    private void Pause()
    {
        Time.timeScale = 0f;
        CurrentMiniGame.Pause = true;
		
		activeAudioSources  = new List<GameObject>();

        SetArrayState(PauseMenu,true);
        SetState(PauseButton, false);
        SetState(ResumeButton, true);
        SetState(HomeButton, false);
    }

    void Resume()
    {
        CurrentMiniGame.Pause = false;
        Time.timeScale = 1f;
        
        // play back audios
		foreach(GameObject obj in activeAudioSources)
		{
			obj.audio.Play();
		}

        SetArrayState(PauseMenu, false);
        SetState(PauseButton, true);
        if (Application.loadedLevelName.ToLower().Contains("menu"))
        {
            SetState(HomeButton, true);
        }
        else
        {
            SetState(HomeButton, false);
        }
    }

    private void Back()
    {
        if (GUI_Manager.CurrentScene == SceneDatabase.Map1Scene || GUI_Manager.CurrentScene == SceneDatabase.Map2Scene || GUI_Manager.CurrentScene == SceneDatabase.Map3Scene)
        {
            ProgressLoadingLevel.loadLevel(SceneDatabase.MapSelectionScene, false);
            return;
        }
        // Zeroing the score and marking the game finished stops a second Back from adding the same
        // score again.
        if (CurrentMiniGame.Score != 0 && !CurrentMiniGame.Finished)
        {
            // save
            PlayerPrefsAll.CollectMoney(CurrentMiniGame.Score);
            CurrentMiniGame.Score = 0;
            CurrentMiniGame.Finished = true;
        }

        // On Android and BB10 the real target is stored in GUI_Manager.SceneToBeLoaded and
        // "EmptyScene" is loaded instead.
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.BB10Player)
        {
            GUI_Manager.SceneToBeLoaded = BackToScene;
            BackToScene = "EmptyScene";
        }

        ProgressLoadingLevel.loadLevel(BackToScene, false);
    }

    private void SetButtonActiveState(GameObject button, bool state)
    {
        if (button)
        {
            if (button.collider)
            {
                button.collider.enabled = state;
            }
        }
    }
    private void SetArrayState(GameObject[] objects, bool state)
    {
        foreach (GameObject obj in objects)
        {
            SetState(obj, state);
        }
    }

    private void SetState(GameObject obj, bool state)
    {
        if (obj)
        {
            obj.SetActiveRecursively(state);
        }
    }
}

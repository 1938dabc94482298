/*
 * Draws Back, Restart and Pause buttons over a mini-game and acts on the one clicked. Back and
 * Restart pick their scene from the loaded scene name's text before its first underscore. Pause
 * toggles Time.timeScale between 0 and 1 and pauses or plays every AudioSource.
 */
using System.Collections;
using UnityEngine;

public class MiniGame_TempBackButton : MonoBehaviour {
	public float top;
	public float left;
	public float bottom = .1f;
	public float right = .1f;
	public AudioClip restartSoundMatch3New;
	string pauseText = "Pause";
	
	void OnGUI() {
		// Sizes are screen fractions: with right and bottom at 0.1, each button is a tenth of the
		// screen wide and tall, and the later buttons start at x = right and x = 2 × right.
		if (GUI.Button(new Rect(Screen.width * left, Screen.height * top, Screen.width * right, Screen.height * bottom), "Back")) {
			// The time scale is reset first so a paused game does not stay frozen in the next
			// scene.
			Time.timeScale = 1;
			// A scene named Match3_Level2 yields Match3, so Back loads Match3_Menu.
			string[] levelNameSections = Application.loadedLevelName.Split('_');
			if (levelNameSections != null) {
				ProgressLoadingLevel.loadLevel(levelNameSections[0] + "_Menu", false);
			}
		}
		else if (GUI.Button(new Rect(Screen.width * right, Screen.height * top, Screen.width * right, Screen.height * bottom), "Restart")) {
			Time.timeScale = 1;
			string[] levelNameSections = Application.loadedLevelName.Split('_');
			if (levelNameSections != null) {
				//Ludo's Setup is used instead
				if (levelNameSections[0] == MiniGameScoreHandler.Ludo) {
					ProgressLoadingLevel.loadLevel(MiniGameScoreHandler.Ludo + "_Setup", false);
				}
				//Match 3 New needs to play a sound
				else if (levelNameSections[0] == MiniGameScoreHandler.Match3NewStyle && restartSoundMatch3New != null) {
					StartCoroutine(PlaySound());
				}
				//all other games just need to be restarted
				else {
					ProgressLoadingLevel.loadLevel(Application.loadedLevel, false);
				}
			}
		}
		else if (GUI.Button(new Rect(Screen.width * (right * 2), Screen.height * top, Screen.width * right, Screen.height * bottom), pauseText)) {
			//if game is running, pause
			if (Time.timeScale == 1) {
				Time.timeScale = 0;
				pauseText = "Paused";
				PauseAllAudio();
			}
			//if game is paused, resume
			else {
				Time.timeScale = 1;
				pauseText = "Pause";
				PlayAllAudio();
			}
		}
	}
	
	private void PauseAllAudio() {
		AudioSource[] audios = (AudioSource[])FindObjectsOfType(typeof(AudioSource));
		foreach (AudioSource a in audios) {
			a.Pause();
		}
	}
	
	private void PlayAllAudio() {
		AudioSource[] audios = (AudioSource[])FindObjectsOfType(typeof(AudioSource));
		foreach (AudioSource a in audios) {
			a.Play();
		}
	}
	
	/// <summary>
	/// Waits two seconds after starting the sound before reloading the current scene, so the clip
	/// is heard first.
	/// </summary>
	IEnumerator PlaySound() {
		Camera.mainCamera.audio.PlayOneShot(restartSoundMatch3New);
		yield return new WaitForSeconds(2);
		ProgressLoadingLevel.loadLevel(Application.loadedLevel, false);
	}
}

/*
 * Main menu with a single Play text that works as a touch button. Entering and leaving the text
 * shows and hides its over and under lines. Ending a touch on it clears the run-wide totals and
 * moves to the next scene.
 */
using System;
using UnityEngine;

public class MainMenu : MonoBehaviour {
	
	TextMesh textPlay, textPlayOverline, textPlayUnderline;
	
	void Start () {
		textPlay = GameObject.Find("TextPlay").GetComponent<TextMesh>();
		textPlayOverline = GameObject.Find("TextPlayOverline").GetComponent<TextMesh>();
		textPlayUnderline = GameObject.Find("TextPlayUnderline").GetComponent<TextMesh>();
		
		textPlay.gameObject.AddComponent<BoxCollider>();
		TouchEventDispatcher playTextTouchEventDispatcher = textPlay.gameObject.AddComponent<TouchEventDispatcher>();

		playTextTouchEventDispatcher.EnterHandler += PlayGameTextEnter;
		playTextTouchEventDispatcher.ExitHandler += PlayGameTextExit;
		playTextTouchEventDispatcher.TouchHandler += PlayGameTextTouch;
		playTextTouchEventDispatcher.TouchEndHandler += PlayGameTextTouchEnd;
		
		textPlayOverline.gameObject.active = false;
		textPlayUnderline.gameObject.active = false;
	}
	
	private void PlayGameTextTouch(object sender, EventArgs e)
	{
		
	}
	
	private void PlayGameTextTouchEnd(object sender, EventArgs e)
	{
		// These statics persist across scene loads, so they are cleared here to start a fresh run
		// from zero before moving on.
		SceneManager.totalCansKnocked = 0;
		SceneManager.totalCansPossible = 0;
		SceneManager.gameLost = false;
		
		SceneManager.GotoNextScene();
	}
	
	private void PlayGameTextEnter(object sender, EventArgs e)
	{
		textPlayOverline.gameObject.active = true;
		textPlayUnderline.gameObject.active = true;
	}
	
	private void PlayGameTextExit(object sender, EventArgs e)
	{
		textPlayOverline.gameObject.active = false;
		textPlayUnderline.gameObject.active = false;
	}
}

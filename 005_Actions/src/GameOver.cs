/*
 * Fills in the end screen. It chooses the lose or win message and taglines from
 * SceneManager.gameLost, and shows the cans knocked against the cans possible. It then turns the
 * Exit text into a button: hovering shows its over and under lines, and releasing the mouse on it
 * returns to the first scene.
 */
using System;
using UnityEngine;

public class GameOver : MonoBehaviour {
	
	public string winMessage = "Congratulations!";
	public string winTagline1 = "You successfully passed";
	public string winTagline2 = "each of the challenges...";
	
	public string loseMessage = "Hard Luck!";
	public string loseTagline1 = "You failed to knock";
	public string loseTagline2 = "enough cans to progress...";
	
	TextMesh textExit, textExitOverline, textExitUnderline;
	TextMesh textGameOverMessage, textGameOverTagline1, textGameOverTagline2;
	TextMesh textScoreTotal, textScorePossible;

	void Start () {
		textGameOverMessage = GameObject.Find("HUD/TextGameOverMessage").GetComponent<TextMesh>();
		textGameOverTagline1 = GameObject.Find("HUD/TextGameOverTagline1").GetComponent<TextMesh>();
		textGameOverTagline2 = GameObject.Find("HUD/TextGameOverTagline2").GetComponent<TextMesh>();
		// SceneManager.GotoLastScene raises gameLost, and the main menu clears it when it starts a
		// new run.
		if(SceneManager.gameLost){
			textGameOverMessage.text = loseMessage;
			textGameOverTagline1.text = loseTagline1;
			textGameOverTagline2.text = loseTagline2;
		} else {
			textGameOverMessage.text = winMessage;
			textGameOverTagline1.text = winTagline1;
			textGameOverTagline2.text = winTagline2;
		}
		
		textScoreTotal = GameObject.Find("HUD/TextScoreTotal").GetComponent<TextMesh>();
		textScorePossible = GameObject.Find("HUD/TextScorePossible").GetComponent<TextMesh>();
		
		// These totals are static sums that Game adds to at the end of each shot, across every
		// scene played.
		textScoreTotal.text = SceneManager.totalCansKnocked.ToString();
		textScorePossible.text = SceneManager.totalCansPossible.ToString();
		
		textExit = GameObject.Find("HUD/TextExit").GetComponent<TextMesh>();
		textExitOverline = GameObject.Find("HUD/TextExitOverline").GetComponent<TextMesh>();
		textExitUnderline = GameObject.Find("HUD/TextExitUnderline").GetComponent<TextMesh>();
		
		// The text mesh gets a BoxCollider so the pointer can hit it. The dispatcher added next
		// raises the enter, exit and up events that are wired below.
		textExit.gameObject.AddComponent<BoxCollider>();
		MouseEventDispatcher textExitMouseEventDispatcher = textExit.gameObject.AddComponent<MouseEventDispatcher>();
		textExitMouseEventDispatcher.MouseEnterHandler += ExitTextMouseOver;
		textExitMouseEventDispatcher.MouseExitHandler += ExitTextMouseLeave;
		textExitMouseEventDispatcher.MouseUpHandler += ExitTextMouseUp;
		
		// Both lines start hidden and are only toggled by the hover handlers below.
		textExitOverline.gameObject.active = false;
		textExitUnderline.gameObject.active = false;
	}
	
	private void ExitTextMouseUp(object sender, EventArgs e)
	{
		SceneManager.GotoFirstScene();
	}
	
	private void ExitTextMouseOver(object sender, EventArgs e)
	{
		textExitOverline.gameObject.active = true;
		textExitUnderline.gameObject.active = true;
	}
	
	private void ExitTextMouseLeave(object sender, EventArgs e)
	{
		textExitOverline.gameObject.active = false;
		textExitUnderline.gameObject.active = false;
	}
}

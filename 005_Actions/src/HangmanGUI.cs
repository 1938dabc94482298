/*
 * Each frame copies Hangman's question, whole-second time and score to the label and
 * CurrentMiniGame, and shows the upper-cased answer once finished.
 */
using UnityEngine;

public class HangmanGUI : MonoBehaviour {

	public UILabel QuestionLabel;
	public UILabel AnswerLabel;
	// Update is called once per frame
	void Update () {
	
		QuestionLabel.text = Hangman.Question;
		CurrentMiniGame.TimeLeft = (int)Hangman.TimeLeft;
		CurrentMiniGame.Score =Hangman.Score;
		
		if (Hangman.isFinished)
		{
			AnswerLabel.text = "Answer : " + Hangman.Answer.ToUpper();
		}
	}
}

/*
 * In Awake, hands the inspector-assigned labels to the static TinCans_Manager so they are in place
 * before any Start in the scene runs. It then clears the bonus label.
 */
using UnityEngine;

#pragma warning disable 618

public class TinCans_GUI : MonoBehaviour {
	
	public UILabel ScoreLabel;
	public UILabel BallsLeftLabel;
	public UILabel BonusLabel;
	public UILabel FeedbackLabel;
	public UILabel CansDroppedLabel;
	
	// Use this for initialization
	void Awake () {
		TinCans_Manager.ScoreLabel = ScoreLabel;
		TinCans_Manager.BallsLeftLabel = BallsLeftLabel;
		TinCans_Manager.BonusLabel = BonusLabel;
		TinCans_Manager.CansDroppedLabel = CansDroppedLabel;
		TinCans_Manager.FeedbackLabel = FeedbackLabel;
	}

	void Start () {
		BonusLabel.text = string.Empty;
	}
}

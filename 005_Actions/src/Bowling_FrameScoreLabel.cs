/*
 * Each frame, shows the Bowling.FrameLabels entry keyed by the name of Frame: -1 shows blank, 100
 * shows "X", 50 shows "/", and any other value shows the number.
 */
using UnityEngine;

public class Bowling_FrameScoreLabel : MonoBehaviour {

    private UILabel thisUILabel;
    public Bowling.Frames Frame;

    void Awake()
    {
        thisUILabel = gameObject.GetComponent<UILabel>();
    }

    void Update() {
        UpdateUI();   
    }

    void UpdateUI() {
        // If there is no entry, the label keeps its current text.
        if (!Bowling.FrameLabels.ContainsKey(Frame.ToString()))
            return;

        if (Bowling.FrameLabels[Frame.ToString()] == -1)
            thisUILabel.text = string.Empty;
        else if (Bowling.FrameLabels[Frame.ToString()] == 100)
            thisUILabel.text = "X";
        else if (Bowling.FrameLabels[Frame.ToString()] == 50)
            thisUILabel.text = "/";
        else
        {
            thisUILabel.text = Bowling.FrameLabels[Frame.ToString()].ToString();
        }
    }
}

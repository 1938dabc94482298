using UnityEngine;

//****************************************BowsAndArrows_GUI***********************************
//Updates the GUI in Bows and Arrows game
//Private variables updated from BowsAndArrows_Manager are show here
//********************************************************************************************
public class BowsAndArrows_GUI : MonoBehaviour {
	
    /// <summary>
    /// Copied every frame, so the shared game state always mirrors the manager's latest score, hits
    /// and arrows.
    /// </summary>
    void Update() {
        CurrentMiniGame.Score = BowsAndArrows_Manager.Score;
        CurrentMiniGame.PlayerPoints = BowsAndArrows_Manager.Hits;
        CurrentMiniGame.Lives = BowsAndArrows_Manager.ArrowsLeft;
    }
}

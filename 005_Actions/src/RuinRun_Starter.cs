/*
 * Sets the level-one RuinRun scene name at Start, overwriting any Inspector value. StartRuinRun
 * loads that scene through ProgressLoadingLevel.
 */
using UnityEngine;


public class RuinRun_Starter : MonoBehaviour {
	
	public string RuinRunSceneName;
	
	void Start(){
		RuinRunSceneName = MiniGameScoreHandler.RuinRun + "_Level_01";
	}
	void StartRuinRun(){
		ProgressLoadingLevel.loadLevel(RuinRunSceneName, false);
	}
}

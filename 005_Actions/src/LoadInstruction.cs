/*
 * Shows instruction screens instantiated from Resources prefabs under a parent object, and toggles
 * the instruction, close and next buttons to match. Game instructions page through screens named
 * Game_instr_1 up to totalGameInstScreen using the next button. They appear automatically only the
 * first time, tracked by a ProfilePrefs flag. Level instructions are named from the level's AppKey
 * and appear automatically when arriving from a map scene.
 */
using UnityEngine;

public class LoadInstruction : MonoBehaviour {
	
	public GameObject parent;
	public GameObject instructionBtn;
	public GameObject closeBtn;
	public GameObject nextBtn;
	public bool GameInstruction = false;
	
	private GameLevels gameLevel;
	
	private GameObject currInstruction;
	private int gameInstrCount = 1;
	public int totalGameInstScreen = 2;
	
	// Use this for initialization
	void Start () {
        closeBtn.SetActiveRecursively(false);
        nextBtn.SetActiveRecursively(false);
		
		if(GameInstruction && ProfilePrefs.GetInt("GameInstructions_viewed",0) == 0) {
			ShowHelp();
			ProfilePrefs.SetInt("GameInstructions_viewed",1) ;
		}
		else {
			// The level branch of ShowHelp reads gameLevel, which is looked up only on this path.
			GameObject levelObj = GameObject.Find("GameLevels");
		    if (levelObj != null) {
		         gameLevel = levelObj.GetComponent<GameLevels>();
		    }
			
			if(GUI_Manager.PreviousScene == SceneDatabase.Map1Scene ||
				GUI_Manager.PreviousScene == SceneDatabase.Map2Scene ||
				GUI_Manager.PreviousScene == SceneDatabase.Map3Scene)
				ShowHelp();
		}
	}
	
	/// <summary>
	/// Destroys any child of the parent with the same name, then loads InstructionsPrefab/name and
	/// places it at the parent's origin with the prefab's scale. Returns null when no such prefab
	/// exists.
	/// </summary>
	GameObject GetInstructionScreen(string name) {
	    //~ removing existing instruction object.
		
	    foreach(Transform child in this.parent.transform)
	    {
	       if(child.name==name)
	       {
	           GameObject.Destroy(child.gameObject);
	       }
	    }
		
		string instructionPath = "InstructionsPrefab/" + name;
		GameObject instructionPrefab = Resources.Load(instructionPath) as GameObject;
		if(instructionPrefab != null) {
			GameObject ins = (GameObject) GameObject.Instantiate(instructionPrefab);
			ins.name = name;
			ins.transform.parent = parent.transform;
			ins.transform.localPosition = Vector3.zero;
			ins.transform.localScale = new Vector3(instructionPrefab.transform.localScale.x,instructionPrefab.transform.localScale.y,instructionPrefab.transform.localScale.z);
			ins.transform.parent = parent.transform;
			return ins;
		}
		return null;
	}
	
	void ShowHelp() {
		if(GameInstruction) {
			nextBtn.SetActiveRecursively(true);
			currInstruction = GetInstructionScreen("Game_instr_" + gameInstrCount);
		}
		else {
			currInstruction = GetInstructionScreen(gameLevel.AppKey+"_instr");
		}
		
		if(currInstruction == null) {
			Debug.LogError("Instruction screen not found");
			return;
		}
		
		currInstruction.active = true;
		instructionBtn.SetActiveRecursively(false);
		closeBtn.SetActiveRecursively(true);
	}
	
	void Close () {
		instructionBtn.SetActiveRecursively(true);
		closeBtn.SetActiveRecursively(false);
        nextBtn.SetActiveRecursively(false);
		// Resets paging so the next ShowHelp starts again at screen 1.
		gameInstrCount = 1;
		currInstruction.active = false;
	}
	
	void NextGameScreen() {
		if(gameInstrCount < totalGameInstScreen) {
			// Rebuilding the current screen replaces the one shown, which is then hidden before
			// the counter advances and the next screen is built.
			GameObject currScreen =	GetInstructionScreen("Game_instr_" + gameInstrCount);
			if(currScreen != null)
				currScreen.SetActiveRecursively(false);
			gameInstrCount ++;
			ShowHelp();
		}
		// With totalGameInstScreen at 2, one press moves from screen 1 to screen 2 and hides the
		// next button.
		if(gameInstrCount >= totalGameInstScreen) {
			nextBtn.SetActiveRecursively(false);
		}
	}
}

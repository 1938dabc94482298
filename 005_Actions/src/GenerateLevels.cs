using UnityEngine;

/// <summary>
/// Builds the level menu. A single level gets its own prefab; otherwise one button per level is
/// made locked and unclickable, and UnlockNextLevel then opens the reachable ones.
/// </summary>
public class GenerateLevels : MonoBehaviour
{	
	public GameObject levelMenuPrefab;
	public GameObject oneLevelMenuPrefab;
	public GameObject buttonPrefab;
	
	private GameObject levelMenu;
	private GameObject button;
	private GameObject buttonTable;
	private GameLevels gameLevels;
	
	private bool dialogueCalled = false;
	private bool LoadedFromMap = false;
	
	private int TotalGameScore = 0; 
	
	void Start () 
	{
		gameLevels = GameObject.Find("GameLevels").GetComponent<GameLevels>();
		// Coming from a map scene shows the game-entry dialogue and sets dialogueCalled, so the
		// per-level checks below add no second dialogue.
		if (GUI_Manager.PreviousScene == SceneDatabase.Map1Scene ||
			GUI_Manager.PreviousScene == SceneDatabase.Map2Scene ||
			GUI_Manager.PreviousScene == SceneDatabase.Map3Scene)
		{		
			if (GUI_Manager.DialogueGUIGO)
			{
				GUI_Manager.DialogueGUIGO.SendMessage("Setup",DialogueManager.DialogueCategories.GameEntry);
			}
			
			Debug.Log("came from map");			
			dialogueCalled = true;	
			LoadedFromMap = true;
		}
	    // Order matters: UnlockNextLevel looks up the buttons Createlevels has just named "1".."n"
	    // under buttonTable.
	    Createlevels();
        UnlockNextLevel();
	}
	
	// Create the levels from the gamelevel componet by referance
	void Createlevels()
	{
		// With one level the button is never locked, whatever has been saved.
		if (gameLevels.levels.Length ==1) // it mean we have one level only, we will use special prefab in this case
		{		
			int index = 0;
			GameObject levelMenu = (GameObject)Instantiate(oneLevelMenuPrefab);
			GameObject button = utiles.findChildByName(levelMenu, "Button1");
			button.GetComponent<UIButtonMessageParam>().target = this.gameObject;
			button.GetComponent<UIButtonMessageParam>().parameter = "" + index;
			button.GetComponent<GameMenuButton>().Locked(false);
			button.GetComponent<GameMenuButton>().Pressent(true);
			int levelWon = ProfilePrefs.GetInt(gameLevels.appKey + "_LevelIndex_" + index + "_GameOver",0);
			// -1 marks a level with no saved best score. It is still added to TotalGameScore, so
			// two unplayed levels plus one scoring 500 give 498.
			int score = ProfilePrefs.GetInt(gameLevels.appKey +"_LevelScore_Max_" + index,-1);
			TotalGameScore+=score;// needed to know if something happened to unlock maps
			
			button.GetComponent<GameMenuButton>().Stars (0);
			// Stars need both a saved score and the level's game-over flag at 1. A score under
			// OneStarScore keeps zero stars.
			if ((score !=-1)&&(levelWon == 1)) // this mean we won that level		
			{
				if (
						score >= MiniGameScoreHandler.ThreeStarScore
					)
					{
						button.GetComponent<GameMenuButton>().Stars (3);
					}
					else if (score >= MiniGameScoreHandler.TwoStarScore)
					{
						button.GetComponent<GameMenuButton>().Stars (2);
					}
					else if (score >= MiniGameScoreHandler.OneStarScore)
					{
						button.GetComponent<GameMenuButton>().Stars (1);
					}					
			}
		}	// end of one game level case	
		else
		{
			// this prefab has a custom drag script inside it
			levelMenu = (GameObject)Instantiate(levelMenuPrefab);
			
			buttonTable =  utiles.findChildByName(levelMenu.gameObject, "ButtonTable");
			
			for (int i = 0; i < gameLevels.levels.Length; i++)
			{
				GameObject button = (GameObject)Instantiate(buttonPrefab);
				// The name is the one-based number UnlockNextLevel searches for, while the message
				// parameter stays the zero-based index.
				button.name = "" + (i + 1);
				button.transform.parent = buttonTable.transform;
				button.transform.localPosition = Vector3.zero;
				button.transform.localScale = new Vector3(1, 1, 1);
				
				button.GetComponent<UIButtonMessageParam>().target = this.gameObject;
				button.GetComponent<UIButtonMessageParam>().parameter = "" + i;
				utiles.findChildByName(button, "Label").GetComponent<UILabel>().text = "" + (i + 1);	
				
				button.GetComponent<GameMenuButton>().Locked(true);
				button.GetComponent<GameMenuButton>().Pressent(true);
				
				// this is added to make the drag work, it needs a reference to the draggable camera script
				// of what we are dragging, in this case it is a a view area called view camera
				// added as an object reference in levelMenuPrefab
				button.GetComponent<UIDragCamera>().draggableCamera = 
				utiles.findChildByName(levelMenu, "View Camera").GetComponent<UIDraggableCamera>();
				
				// Input stays off here even for won levels, so only buttons reached by
				// UnlockNextLevel can be pressed.
				button.GetComponent<UIButtonMessageParam>().enabled = false;
				button.GetComponent<UIButtonScale>().enabled = false;
				button.GetComponent<UIButtonOffset>().enabled = false;         
				button.GetComponent<GameMenuButton>().Stars(0);
				
				int levelWon = ProfilePrefs.GetInt(gameLevels.appKey +"_LevelIndex_" + i + "_GameOver",0);
				int score = ProfilePrefs.GetInt(gameLevels.appKey +"_LevelScore_Max_" + i,-1);
				
				TotalGameScore+=score; // needed to know if something happened to unlock maps
				
				if ((score !=-1)&&(levelWon == 1)) // this mean we won that level		
				{
					button.GetComponent<GameMenuButton>().Locked(false);
					
					if (
							score >= MiniGameScoreHandler.ThreeStarScore
						)
					{
						button.GetComponent<GameMenuButton>().Stars(3);
						if (gameLevels.levels[i].levelName == GUI_Manager.PreviousScene)
						{
							if (!dialogueCalled)
							{				
								dialogueCalled = true;
							}
						}			
					}
					else if (score >= MiniGameScoreHandler.TwoStarScore)
					{
						button.GetComponent<GameMenuButton>().Stars(2);
					}
					else if (score >= MiniGameScoreHandler.OneStarScore)
					{
						button.GetComponent<GameMenuButton>().Stars(1);
						if (gameLevels.levels[i].levelName == GUI_Manager.PreviousScene)
						{
							if (!dialogueCalled)
							{				
								dialogueCalled = true;				
							}
						}					
					}
				}
			}
			
			// Lays out the table once all buttons are its children; they were all placed at zero.
			buttonTable.GetComponent<UITable>().Reposition();
		}
	}
	/// <summary>
	/// Opens levels in order up to and including the first one whose game-over flag is 0. With
	/// levels 0 and 1 won and 2 not, buttons 1 to 3 open. If every level is won, all open.
	/// </summary>
	void UnlockNextLevel()
	{
		// The single-level menu has no buttonTable, so the lookup below would fail.
		if (gameLevels.levels.Length <= 1)
			return;
		for (int i = 0; i < gameLevels.levels.Length; i++)
		{
			GameObject touchedButton;
			touchedButton = utiles.findChildByName(buttonTable, "" + (i + 1));
			touchedButton.GetComponent<GameMenuButton>().Locked(false);
			touchedButton.GetComponent<UIButtonMessageParam>().enabled = true;
			touchedButton.GetComponent<UIButtonScale>().enabled = true;
			touchedButton.GetComponent<UIButtonOffset>().enabled = true;
			
			int levelWon = ProfilePrefs.GetInt(gameLevels.appKey +"_LevelIndex_" + i + "_GameOver",0);
			if (levelWon ==0)
			{
				break;
			}
		}
	}
	
}

/*
 * Drives a character-selection screen by sending messages to the first CharacterStage found in the
 * scene and showing the GUI set that matches the chosen character. Start finds the stage, asks it
 * to refresh, then re-sends the saved choice: "Girl" when the saved player name is the girl
 * prefab, otherwise "Boy". The stage stores the choice in PlayerPrefsAll and UpdateGUI reads it
 * back from there. So ChangePlayer must message the stage before it refreshes the GUI.
 */
using UnityEngine;

public class CharacterSelectionGUI : MonoBehaviour
{
    private CharacterStage characterStage;

    public GameObject[] MaleGUI;
    public GameObject[] FemaleGUI;

	private void Start() 
	{
        // With no stage in the scene, every handler below returns at once, because each one checks
        // characterStage first.
        characterStage = (CharacterStage)FindObjectOfType(typeof(CharacterStage));
	    if (!characterStage) return;

	    characterStage.SendMessage("UpdateCharacter",SendMessageOptions.DontRequireReceiver);
	    var currentPlayer = "Boy";
        if (PlayerPrefsAll.CurrentPlayerName == "player&camera&Jumper_girl") currentPlayer = "Girl";
        characterStage.SendMessage("ChangePlayer", currentPlayer, SendMessageOptions.DontRequireReceiver);;
        UpdateGUI();
	}

    private void OnEnable()
    {
        // Re-running Start re-finds the stage and resyncs each time the screen is enabled.
        Start();
    }

    private void ChangePlayer(string GirlOrBoy) 
	{
        if (!characterStage) return;
        characterStage.SendMessage("ChangePlayer", GirlOrBoy, SendMessageOptions.DontRequireReceiver);	 
        UpdateGUI();
	}

    private void ChangeHeadCover(string direction)
    {
        if (!characterStage) return;

        var directionAsInt = ParseDirection(direction);
        characterStage.SendMessage("ChangeHeadCover", directionAsInt, SendMessageOptions.DontRequireReceiver);
    }

    private void ChangeDress(string direction)
    {
        if (!characterStage) return;

        var directionAsInt = ParseDirection(direction);
        characterStage.SendMessage("ChangeDress", directionAsInt, SendMessageOptions.DontRequireReceiver);
    }

    private int ParseDirection(string direction)
    {
        int directionAsInt = 0;
        // A string that is not an integer leaves 0, so "-1" gives -1 and "abc" gives 0.
        int.TryParse(direction, out directionAsInt);
        return directionAsInt;
    }

    private void UpdateGUI()
    {
        if(PlayerPrefsAll.CurrentPlayerName == "player&camera&Jumper_girl")
        {
            SetState(MaleGUI, false);
            SetState(FemaleGUI, true);
        }
        else
        {
            SetState(FemaleGUI, false);
            SetState(MaleGUI, true);
        }
    }

    private void SetState(GameObject[] objects, bool state)
    {
        if (objects.Length == 0) return;
        foreach (var go in objects)
        {
            if(go)
            go.SetActiveRecursively(state);
        }
    }
}

/*
 * Shows one of two character models, Girl or Boy, chosen by the player prefab name saved in
 * PlayerPrefsAll, and sends head-cover and dress changes to whichever model is shown. ChangePlayer
 * saves the new prefab name and then calls UpdateCharacter. UpdateCharacter reads that name back,
 * activates one model, deactivates the other and records "Girl" or "Boy" in currentSelection. The
 * change handlers branch on currentSelection, so while it is still empty they forward nothing.
 */
using UnityEngine;

public class CharacterStage : MonoBehaviour {
	
	
	public GameObject Girl;
	public GameObject Boy;
	public string currentSelection = string.Empty;
	
	private Transform thisTransform;
	
	void Awake (){
		thisTransform = this.gameObject.transform;
	}
	
	// Use this for initialization
	private void Start () 
	{
	    UpdateCharacter();
	}
	
	// Update is called once per frame
	private void Update () {
	}

    private void ChangePlayer(string BoyOrGirl)
    {
        // Any argument other than "Girl" or "Boy" saves nothing, and UpdateCharacter just
        // reapplies the stored choice.
        if (BoyOrGirl == "Girl")
        {
            PlayerPrefsAll.SetCurrentPlayerPrefab("player&camera&Jumper_girl");
        }
        else if (BoyOrGirl == "Boy")
        {
            PlayerPrefsAll.SetCurrentPlayerPrefab("player&camera&Jumper");
        }

        Debug.Log(PlayerPrefsAll.ReadCurrentPlayerName());
        UpdateCharacter();
    }

    private void ChangeHeadCover(int direction)
    {
        if (currentSelection == "Girl")
        {
            Girl.SendMessage("ChangeHeadCover", direction, SendMessageOptions.DontRequireReceiver);
        }
        else if (currentSelection == "Boy")
        {
            Boy.SendMessage("ChangeHeadCover", direction, SendMessageOptions.DontRequireReceiver);
        }
    }

    private void ChangeDress(int direction)
    {
        if (currentSelection == "Girl")
        {
            Girl.SendMessage("ChangeDress", direction, SendMessageOptions.DontRequireReceiver);
        }
        else if (currentSelection == "Boy")
        {
            Boy.SendMessage("ChangeDress", direction, SendMessageOptions.DontRequireReceiver);
        }
    }

    private void UpdateCharacter()
    {
	    if (PlayerPrefsAll.CurrentPlayerName == "player&camera&Jumper_girl")
	    {
            SetState(Girl, true);
            SetState(Boy, false);
	        currentSelection = "Girl";
	    }
	    else
	    {
            SetState(Boy, true);
            SetState(Girl, false);
            currentSelection = "Boy";
	    }
	}

    private void SetState(GameObject go, bool state)
    {
        if (go)
        {
            go.SetActiveRecursively(state);
        }
    }
}

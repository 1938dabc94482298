/*
 * Checks an entered key against the value stored in keyValue and loads scene 1 when it matches. On
 * wake it sets a default language if none is saved and tests any saved key. A click tests the
 * label's text, saves it when it matches, and otherwise plays the wrong-answer animation.
 */
using UnityEngine;

public class enterCDKey : MonoBehaviour
{
	
	private string cdkeyvalue = string.Empty, checkvalue = string.Empty, keyValue = "502468382216";
	private bool userHasHitReturn;

	public UILabel cdkeylabel, wrongAnswer;

	bool checkCDKeyValue(bool saveit)
	{
		bool result = false;
		if (cdkeyvalue == keyValue)
		{
			result = true;
		}
		if (result)
		{
			if(saveit)
				PlayerPrefs.SetString("CDKey",cdkeyvalue);
			Application.LoadLevel(1);
		}
		return result;
	}
	
	void Awake(){
		string defaultLanguageName = Language.CodeToName(LanguageCode.AR);
		string noneLn = "none";
		if(PlayerPrefs.GetString("CurrentLanguage",noneLn)==noneLn){
			PlayerPrefs.SetString("CurrentLanguage",defaultLanguageName);
		}
		start();
	}

	/// <summary>
	/// Runs only because Awake calls it; the saved key is tested without saving it again.
	/// </summary>
	void start(){
		wrongAnswer.gameObject.GetComponent<UILabelDynamic>().enabled=false;
		wrongAnswer.enabled = false;
		cdkeyvalue = PlayerPrefs.GetString ("CDKey");
		checkCDKeyValue (false);
		cdkeyvalue = string.Empty;
	
	}
	
	void OnClick()
	{
		cdkeyvalue = cdkeylabel.text;
		if (!checkCDKeyValue(true))
		{
			// Recording the failed text makes the check below true, so every mismatch plays the
			// animation.
			checkvalue = cdkeyvalue;
		}
		if (checkvalue != string.Empty)
		{
			
			if (checkvalue == cdkeyvalue)
			{
				wrongAnswer.animation.Play();
			}
			else
			{
				checkvalue = string.Empty;
			}
		}
	}
}

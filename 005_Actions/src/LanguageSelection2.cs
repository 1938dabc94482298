using UnityEngine;

[RequireComponent(typeof(UIPopupList))]
[AddComponentMenu("NGUI/Interaction/Language Selection2")]
public class LanguageSelection2 : MonoBehaviour
{
	UIPopupList mList;

	void Start ()
	{
		// Defaults to English on first run.
		string lastLang = PlayerPrefs.GetString("CurrentLanguage", "English");
		OnLanguageSelection(lastLang);
	
		mList = GetComponent<UIPopupList>();
		// Runs after the saved language is applied, so the popup shows the restored choice.
		UpdateList();
		mList.eventReceiver = gameObject;
		mList.functionName = "OnLanguageSelection";
	}

	void UpdateList ()
	{
		mList.selection = Language.CodeToName(Language.CurrentLanguage());
	}

	/// <summary>
	/// Callback triggered by the UIPopuList when the selection changes.
	/// </summary>

	void OnLanguageSelection (string language)
	{
		PlayerPrefs.SetString("CurrentLanguage", language);  //Save the current selection for the next time we play
		PlayerPrefs.Save();
		
		LanguageCode languageCode = Language.NameToCode(language);
		Language.SwitchLanguage(languageCode);
				
		// Every GameObject is scanned, and only those carrying UILocalize2 receive OnLocalize to
		// refresh their text.
		Object[] objs = (Object[])FindObjectsOfType(typeof(GameObject));
		
		foreach (GameObject obj in objs)
		{
			if (obj.GetComponent<UILocalize2>())
			{
				obj.SendMessage("OnLocalize");				
			}
		}
	}
}

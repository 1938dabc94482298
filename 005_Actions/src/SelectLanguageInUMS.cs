using UnityEngine;

public class SelectLanguageInUMS : MonoBehaviour {	
	
	public GameObject arabicGUI; //GUI label for arabic GUI
	public GameObject englishGUI; //GUI label for english GUI
	
	// Use this for initialization
	void Start () {
		
		// Both GUIs start hidden so neither shows before the language is resolved.
		arabicGUI.SetActiveRecursively(false); //deactivate all children of arabic gui gameobject
		englishGUI.SetActiveRecursively(false); //deactivate all children of english gui gameobject
		
		// Defaults to "English" when no language has been saved.
		string language = PlayerPrefs.GetString("CurrentLanguage", "English");	
		LanguageCode code = Language.NameToCode(language);
		
		Language.SwitchLanguage(code);
				
		//initial fire of OnLocalize to pick the correct GUI for the default language
		OnLocalize();
	}
	
	void OnLocalize()
	{
		// Any language other than EN or AR leaves both GUIs hidden.
		if(Language.CurrentLanguage() == LanguageCode.EN)
		{
			 arabicGUI.SetActiveRecursively(false);
			 englishGUI.SetActiveRecursively(true);
			 Debug.Log("English GUI loaded");					
		}
		else
		if(Language.CurrentLanguage() == LanguageCode.AR)
		{
			 arabicGUI.SetActiveRecursively(true);
			 englishGUI.SetActiveRecursively(false);
			 Debug.Log("Arabic GUI loaded");					
		}
	}
}

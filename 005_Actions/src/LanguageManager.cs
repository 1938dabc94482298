using UnityEngine;

/// <summary>
/// Language switcher of the comic scenes; SwitchLanguage takes a language code such as "AR" by
/// message.
/// </summary>
public class LanguageManager : MonoBehaviour {
	void SwitchLanguage(string code)
	{
		Language.SwitchLanguage((LanguageCode)System.Enum.Parse(typeof(LanguageCode), code));
	}
}

/*
 * Keeps a UILabel on the same GameObject filled with text chosen by the Type mode: a localized
 * string for the key, the key itself, or a ProfilePrefs value with defaultValue as fallback. Set
 * does the main work: it syncs the global Language to the "CurrentLanguage" PlayerPrefs entry,
 * then either sets text only (no fonts listed) or loads a UIFont from Resources and copies text,
 * effect, color and layout fields onto the label. Property setters, Awake, OnEnable, OnLocalize
 * and static Refresh all route into Set, while RefreshValues re-reads only ProfilePrefs-backed
 * text on each instance.
 */
using System;
using UnityEngine;

[ExecuteInEditMode]
public class UILabelDynamic : MonoBehaviour
{
	public enum Type
	{
		None,
		Localization,
		PlayerPrefInt,
		PlayerPrefString,
		GameSettings
	}
	/// <summary>
	/// Effect is cast by integer value to UILabel.Effect in Set, so its members must stay in the
	/// same order as that enum's.
	/// </summary>
	public enum Effect
	{
		None,
		Shadow,
		Outline
	}
	/// <summary>
	/// Maps a language to a font path under the theme and resolution folders in Resources.
	/// </summary>
	[System.Serializable]
	public class FontsAtlas
	{
		public LanguageCode language;
		public string font;
	}
	public Type type;
	public string defaultValue = string.Empty;
	public FontsAtlas[] fonts = new FontsAtlas[0];
	FontsAtlas[] oldFonts;
	private UILabel label;

	[SerializeField]
	private string textKey = string.Empty;

	/// <summary>
	/// Set runs only when the value actually changes, so assigning the same key does not reload
	/// font or text.
	/// </summary>
	public string TextKey{
		get { return textKey; }
		set{
			if(textKey != value){
				textKey = value;
				Set();
			}
		}}

	[SerializeField]
	private Effect _effect;

	public Effect effect{
		get { return _effect; }
		set{
			if(_effect != value){
				_effect = value;
				Set();
			}
		}}
	
	[SerializeField]
	private Color _color = Color.white;
	
	public Color color{
		get { return _color; }
		set{
			if(_color != value){
				_color = value;
				Set();
			}
		}}

	[SerializeField]
	public UIWidget.Pivot pivot = UIWidget.Pivot.Center;
	public UIWidget.Pivot Pivot{
		get{ return pivot;}
	}

	public bool password;
	public int lineWidth;
	public int lineCount;

	void Awake()
	{
		if(label == null)
		{
			Set();
		}
	}

	/// <summary>
	/// For Localization this returns the font of the first entry whose language matches, or an
	/// empty string if none does; other types always use the first entry. Set calls this only after
	/// checking that fonts is non-empty.
	/// </summary>
	string getFont(LanguageCode code){
		
		if(fonts== null)
			return string.Empty;
		if(type == Type.Localization){
			for(int i = 0; i < fonts.Length; i++)
			{
				if(fonts[i].language == code)
				{
					return fonts[i].font;
				}
			}
			return string.Empty;
		}else{
			return fonts[0].font;
		}
	}
	/// <summary>
	/// Used when no fonts are listed: only the text is set, and the label's font, effect, color and
	/// layout stay as they already are.
	/// </summary>
	void setFontsLess()
	{
		label = gameObject.GetComponent<UILabel>();
		if (label == null)
		{
			label = gameObject.AddComponent<UILabel>();
		}
		label.mFixArabic = false;
		
		// A Localization label with an empty key keeps whatever text it already has.
		if(type == Type.Localization && textKey != string.Empty)
		{
			label.text = Language.Get(textKey);
		}
		else if(type == Type.None)
		{
			label.text = textKey;
		}
		else if(type == Type.PlayerPrefString)
		{
			label.text = ProfilePrefs.GetString(textKey, string.Empty);
			if(label.text == string.Empty)
				label.text = defaultValue;
		}
		else if(type == Type.PlayerPrefInt)
		{
			// -1 means nothing is stored: stored 3 gives "3", nothing stored with default "007"
			// gives "7", and nothing stored with an empty default gives empty text.
			int temp = ProfilePrefs.GetInt(textKey, -1);
			if(temp == -1 && defaultValue != string.Empty){
				label.text = int.Parse(defaultValue).ToString();
			}else if(temp != -1){
				label.text = temp.ToString();
			}else{
				label.text = string.Empty;
			}
		}
	}
	void Set()
	{
		
		// Switches the global language when the saved language name differs from the current one,
		// so lookups below use it.
		string language = PlayerPrefs.GetString("CurrentLanguage", "Arabic");
		LanguageCode code = Language.NameToCode(language);
		if(Language.CurrentLanguage() != code){
			Debug.Log("Language is switched to "+language);
			Language.SwitchLanguage(code);
		}
		
		if (fonts.Length == 0)
		{
			setFontsLess();
			return;
		}
		string fontPath = getFont(code);
		// Returning here leaves label null, so the next Awake or OnEnable calls Set again.
		if(fontPath == string.Empty)
			return;
		string theme = PlayerPrefs.GetString("gui_theme", "theme1");
		string reselution = PlayerPrefs.GetString("gui_theme_reselution", "HD");
		
		label = gameObject.GetComponent<UILabel>();
		if (label == null)
		{
			label = gameObject.AddComponent<UILabel>();
		}

		label.mFixArabic = false;

		// Theme "theme1", resolution "HD" and font "Main" load "theme1/HD/Main"; if nothing loads,
		// only the label component is ensured.
		UIFont nguiFont = (UIFont)Resources.Load(theme +"/"+reselution +"/"+fontPath, typeof(UIFont));
		if(nguiFont != null){
			label.font = nguiFont;
			
			
			if(type == Type.Localization && textKey != string.Empty)
			{
				label.text = Language.Get(textKey);
			}
			else if(type == Type.None)
			{
				label.text = textKey;
			}
			else if(type == Type.PlayerPrefString)
			{
				label.text = ProfilePrefs.GetString(textKey, string.Empty);
				if(label.text == string.Empty)
					label.text = defaultValue;
			}
			else if(type == Type.PlayerPrefInt)
			{
				int temp = ProfilePrefs.GetInt(textKey, -1);
				if(temp == -1 && defaultValue != string.Empty){
					label.text = int.Parse(defaultValue).ToString();
				}else if(temp != -1){
					label.text = temp.ToString();
				}else{
					label.text = string.Empty;
				}
			}
			// The serialized style and layout fields reach the label only when a font has loaded.
			label.effectStyle = (UILabel.Effect)effect;
			label.color = color;
			label.password = password;
			label.lineWidth = lineWidth;
			label.maxLineCount = lineCount;
			label.pivot = pivot;
		}
		oldFonts = new FontsAtlas[fonts.Length];
	}
	void OnEnable()
	{
		if(label == null)
		{
			Set();
		}
		if(label != null)
		{
			label.enabled = true;
			label.mFixArabic = false;
		}
	}

	/// <summary>
	/// Clearing label makes the next OnEnable run Set again, picking up language or preference
	/// changes made while disabled.
	/// </summary>
	void OnDisable()
	{
		if(label)
			label.enabled = false;
		label = null;
	}

	void OnDestroy()
	{
		label = null;
	}

	public void OnLocalize()
	{
		
		Set();
	}
	/// <summary>
	/// Touches only ProfilePrefs-backed types and expects label to have been assigned by Set.
	/// </summary>
	void RefreshValue(){
		if(type == Type.PlayerPrefString)
		{
			label.text = ProfilePrefs.GetString(textKey, string.Empty);
			if(label.text == string.Empty)
				label.text = defaultValue;
		}
		else if(type == Type.PlayerPrefInt)
		{
			int temp = ProfilePrefs.GetInt(textKey, -1);
			if(temp == -1 && defaultValue != string.Empty){
				label.text = int.Parse(defaultValue).ToString();
			}else if(temp != -1){
				label.text = temp.ToString();
			}else{
				label.text = string.Empty;
			}
		}
	}
	/// <summary>
	/// Runs the full Set on every active instance that FindObjectsOfType returns.
	/// </summary>
	public static void Refresh()
	{
		UILabelDynamic[] labels = (UILabelDynamic[])UnityEngine.Object.FindObjectsOfType(typeof(UILabelDynamic));
		for(int i = 0; i < labels.Length;i++){
			labels[i].Set ();
		} 
	}
	public static void RefreshValues(){
		UILabelDynamic[] labels = (UILabelDynamic[])UnityEngine.Object.FindObjectsOfType(typeof(UILabelDynamic));
		for(int i = 0; i < labels.Length;i++){
			labels[i].RefreshValue ();
		} 
	}
}

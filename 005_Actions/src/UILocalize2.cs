/*
 * Localizes the UIWidget on its GameObject: a UILabel gets the text for key, a UISprite gets it as
 * its sprite name. OnLocalize does work only when mLanguage differs from the current language, so
 * Awake and SetText reset it to N to force a refresh. For labels, a matching per-language entry
 * swaps the font and scales the object from the remembered original font and scale, which are
 * restored when no entry matches.
 */
using UnityEngine;

[AddComponentMenu("NGUI/UI/Localize2")]
[RequireComponent(typeof(UIWidget))]
public class UILocalize2 : MonoBehaviour
{

	public string key;

	/// <summary>
	/// N marks the widget as not yet localized for any language.
	/// </summary>
	public LanguageCode mLanguage = LanguageCode.N;

	[System.Serializable]
	public class FontsAtlas
	{
		public LanguageCode language;
		public UIFont font;
		public Vector3 scale;
	}
	public FontsAtlas[] fonts;
	private FontsAtlas orginalFont;
	
	void Awake()
	{
		mLanguage = LanguageCode.N;

		
		if(orginalFont == null)
			orginalFont = new FontsAtlas();
		OnLocalize();
	}
	
	/// <summary>
	/// Resetting mLanguage forces the new key to be looked up even if the language has not changed.
	/// </summary>
	public void SetText(string text)
	{
		mLanguage = LanguageCode.N;
		key = text;
		OnLocalize();
	}
	
	/// <summary>
	/// Localize the widget.
	/// </summary>
	
	public void OnLocalize()
	{
		
		if(mLanguage != Language.CurrentLanguage())
		{
			UIWidget w = GetComponent< UIWidget >();
			UILabel lbl = w as UILabel;
			UISprite sprt = w as UISprite;
			if(lbl != null)
			{
				lbl.mFixArabic = false;         
				if(orginalFont == null)
					orginalFont = new FontsAtlas();
				
				if(orginalFont.font == null && lbl.font != null){
					orginalFont.font = lbl.font;
					orginalFont.scale = transform.localScale;
				}
			}
			
			// Only on the first pass with no key does the label's current text become the key.
			if (mLanguage == LanguageCode.N && string.IsNullOrEmpty(key) && lbl != null) key = lbl.text;
			string val = string.IsNullOrEmpty(key) ? Language.Get(w.name) : Language.Get(key);
			
			if (lbl != null) lbl.text = val;
			else if (sprt != null)
				sprt.spriteName = val;
			
			mLanguage = Language.CurrentLanguage();
			
			if(lbl && fonts.Length > 0)
			{
				bool flag = false;
				foreach(FontsAtlas Fonts in fonts)
				{
					if(Fonts.language == mLanguage)
					{
						lbl.font = Fonts.font;
						flag = true;
						
						// Scale is built from the original, not the current one, so repeated
						// switches don't compound: original (1,1,1) with entry (0.8,0.8,1) gives
						// (0.8,0.8,1).
						temp.x = orginalFont.scale.x * Fonts.scale.x;
						temp.y = orginalFont.scale.y * Fonts.scale.y;
						temp.z = orginalFont.scale.z * Fonts.scale.z;
						transform.localScale = temp;
						break;
					}
				}
				// With no matching entry, the captured original font and scale come back.
				if(!flag && orginalFont.font != null){
					lbl.font = orginalFont.font;
					transform.localScale = orginalFont.scale;
				}
			}
		}
	}
	Vector3 temp;
	
	/// <summary>
	/// Captures the original font and scale if Awake could not, for example when the label had no
	/// font yet.
	/// </summary>
	void Start(){
		OnLocalize();
		
		UILabel lbl = gameObject.GetComponent<UILabel>();
		if(lbl != null){
			lbl.mFixArabic = false;
			
			if(orginalFont.font == null && lbl.font != null){
				orginalFont.font = lbl.font;
				orginalFont.scale = transform.localScale;
			}
		}
	}
	
	/// <summary>
	/// Calls OnLocalize, which catches a language switch made while the object was disabled.
	/// </summary>
	void OnEnable(){
		
		OnLocalize();
		
		UILabel lbl = gameObject.GetComponent<UILabel>();
		if(lbl != null){
			lbl.mFixArabic = false;
			
			if(orginalFont.font == null && lbl.font != null){
				orginalFont.font = lbl.font;
				orginalFont.scale = transform.localScale;
			}
		}
	}
}

/*
 * The tests check language switching against a real text file. The constructor writes a two-key
 * AR.txt next to the test binaries and starts each test in English; Dispose deletes the file and
 * returns to English, because Language's current language outlives the test instance. Labels start
 * with a key as their text: in English the key stays, in Arabic the file's value replaces it.
 * Several tests save CurrentLanguage in PlayerPrefs before the components wake, so those
 * components start from it.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// Language: LanguageSelection2's popup and SelectLanguageInUMS switch it, UILocalize2 and UILabelDynamic re-text their
// labels, SetComicLanguage asks the comic scene's LanguageManager for Arabic.
public class ShellLanguageTests : IDisposable
{
	/// <summary>
	/// The path is Languages/AR.txt under the test run's base directory.
	/// </summary>
	static readonly string texts = Path.Combine(AppContext.BaseDirectory, "Languages", "AR.txt");

	public ShellLanguageTests()
	{
		Host.Reset();
		ProfilePrefs.DeleteAll();
		Directory.CreateDirectory(Path.GetDirectoryName(texts));
		// The file has one key=value entry per line, and the keys are the ones the labels and the
		// sprite use.
		File.WriteAllText(texts, "shell_hello=مرحبا\nshell_play=العب\n");
		Language.SwitchLanguage(LanguageCode.EN);
	}

	public void Dispose() { File.Delete(texts); Language.SwitchLanguage(LanguageCode.EN); }

	/// <summary>
	/// The label's text is the key. UILocalize2 is added while the object is inactive and gets an
	/// empty fonts array, so no font swap applies to this label.
	/// </summary>
	static UILabel Localized(string name, string key)
	{
		GameObject g = new GameObject(name, typeof(UILabel));
		g.GetComponent<UILabel>().text = key;
		g.SetActive(false);
		g.AddComponent<UILocalize2>().fonts = new UILocalize2.FontsAtlas[0];
		g.SetActive(true);
		return g.GetComponent<UILabel>();
	}

	[Fact]
	public void ThePopupSwitchesTheLanguageAndReTextsTheLabels()
	{
		UIPopupList popup = new GameObject("Languages").AddComponent<LanguageSelection2>().GetComponent<UIPopupList>();
		UILabel hello = Localized("Hello", "shell_hello");
		Host.Frame();
		// Before any selection the popup shows English and the label keeps its key.
		Assert.Equal("English", popup.selection);
		Assert.Equal("shell_hello", hello.text);

		// Setting the selection is enough, with no frame in between, to save the language, switch
		// it and re-text the label.
		popup.selection = "Arabic";

		Assert.Equal("Arabic", PlayerPrefs.GetString("CurrentLanguage"));
		Assert.Equal(LanguageCode.AR, Language.CurrentLanguage());
		Assert.Equal("مرحبا", hello.text);
	}

	[Fact]
	public void TheSavedLanguageIsRestoredAtStart()
	{
		PlayerPrefs.SetString("CurrentLanguage", "Arabic");
		UIPopupList popup = new GameObject("Languages").AddComponent<LanguageSelection2>().GetComponent<UIPopupList>();
		Host.Frame();

		Assert.Equal(LanguageCode.AR, Language.CurrentLanguage());
		Assert.Equal("Arabic", popup.selection);
	}

	[Fact]
	public void UILocalize2PutsSpritesAndFontsOfTheLanguage()
	{
		// The sprite object is named after a key, and its spriteName becomes that key's Arabic
		// value.
		GameObject sprite = new GameObject("shell_play", typeof(UISprite));
		sprite.SetActive(false);
		sprite.AddComponent<UILocalize2>().fonts = new UILocalize2.FontsAtlas[0];
		sprite.SetActive(true);
		UILabel label = Localized("Label", "shell_hello");
		UIFont original = label.font = (UIFont)Host.Placeholder(typeof(UIFont), "Latin");
		UIFont arabic = (UIFont)Host.Placeholder(typeof(UIFont), "Naskh");
		// The font entry's scale multiplies the label's own scale: (2,2,1) times (0.5,0.5,1) gives
		// the (1,1,1) checked in Arabic. Going back to English restores the original font and
		// (2,2,1).
		label.transform.localScale = new Vector3(2, 2, 1);
		label.GetComponent<UILocalize2>().fonts = new[] { new UILocalize2.FontsAtlas { language = LanguageCode.AR, font = arabic, scale = new Vector3(0.5f, 0.5f, 1) } };

		Language.SwitchLanguage(LanguageCode.AR);
		// After the switch, each object is re-localized by sending it OnLocalize.
		sprite.SendMessage("OnLocalize");
		label.SendMessage("OnLocalize");
		Assert.Equal("العب", sprite.GetComponent<UISprite>().spriteName);
		Assert.Equal(arabic, label.font);
		Assert.Equal(new Vector3(1, 1, 1), label.transform.localScale);

		Language.SwitchLanguage(LanguageCode.EN);
		label.SendMessage("OnLocalize");
		Assert.Equal(original, label.font);
		Assert.Equal(new Vector3(2, 2, 1), label.transform.localScale);
	}

	[Fact]
	public void UILabelDynamicTextsItsLabelInTheSavedLanguage()
	{
		PlayerPrefs.SetString("CurrentLanguage", "Arabic");
		GameObject g = new GameObject("Title");
		g.SetActive(false);
		UILabelDynamic dynamic = g.AddComponent<UILabelDynamic>();
		// The object has no UILabel when it is made, yet one is read afterwards, so adding
		// UILabelDynamic supplies the label.
		dynamic.type = UILabelDynamic.Type.Localization;
		dynamic.TextKey = "shell_hello";
		g.SetActive(true);

		// Waking with Arabic saved also switches Language itself to Arabic.
		Assert.Equal(LanguageCode.AR, Language.CurrentLanguage());
		Assert.Equal("مرحبا", g.GetComponent<UILabel>().text);

		// Once English is saved, OnLocalize puts the bare key back.
		PlayerPrefs.SetString("CurrentLanguage", "English");
		dynamic.OnLocalize();
		Assert.Equal("shell_hello", g.GetComponent<UILabel>().text);
	}

	[Fact]
	public void UILabelDynamicShowsAProfileValueOrItsDefault()
	{
		GameObject g = new GameObject("Money");
		g.SetActive(false);
		UILabelDynamic dynamic = g.AddComponent<UILabelDynamic>();
		// This type shows the ProfilePrefs int named by TextKey, and shows defaultValue until that
		// int is set; RefreshValues re-reads it.
		dynamic.type = UILabelDynamic.Type.PlayerPrefInt;
		dynamic.defaultValue = "0";
		dynamic.TextKey = "PlayerMoney";
		g.SetActive(true);
		Assert.Equal("0", g.GetComponent<UILabel>().text);

		ProfilePrefs.SetInt("PlayerMoney", 250);
		UILabelDynamic.RefreshValues();
		Assert.Equal("250", g.GetComponent<UILabel>().text);
	}

	[Fact]
	public void UILabelDynamicWithFontsLoadsTheFontOfTheLanguageOrLeavesTheLabel()
	{
		PlayerPrefs.SetString("CurrentLanguage", "Arabic");
		GameObject g = new GameObject("Title", typeof(UILabel));
		g.GetComponent<UILabel>().text = "before";
		g.SetActive(false);
		UILabelDynamic dynamic = g.AddComponent<UILabelDynamic>();
		dynamic.type = UILabelDynamic.Type.Localization;
		// The font is given by name, and under Arabic the label gets a font named "Naskh" as well
		// as the Outline effect.
		dynamic.fonts = new[] { new UILabelDynamic.FontsAtlas { language = LanguageCode.AR, font = "Naskh" } };
		dynamic.effect = UILabelDynamic.Effect.Outline;
		dynamic.TextKey = "shell_hello";
		g.SetActive(true);
		UILabel label = g.GetComponent<UILabel>();
		Assert.Equal("مرحبا", label.text);
		Assert.Equal("Naskh", label.font.name);
		Assert.Equal(UILabel.Effect.Outline, label.effectStyle);

		PlayerPrefs.SetString("CurrentLanguage", "English");
		// In English, OnLocalize leaves this label's text alone, so text set by hand survives.
		label.text = "kept";
		dynamic.OnLocalize();
		Assert.Equal("kept", label.text);
	}

	[Fact]
	public void TheUMSPanelShowsTheGUIOfTheLanguage()
	{
		// With Arabic saved, the panel shows arabicGUI; after a switch to English and an
		// OnLocalize, it shows englishGUI instead.
		PlayerPrefs.SetString("CurrentLanguage", "Arabic");
		GameObject ums = new GameObject("UMS");
		ums.SetActive(false);
		SelectLanguageInUMS select = ums.AddComponent<SelectLanguageInUMS>();
		select.arabicGUI = new GameObject("ArabicGUI");
		select.englishGUI = new GameObject("EnglishGUI");
		ums.SetActive(true);
		Host.Frame();
		Assert.True(select.arabicGUI.activeSelf);
		Assert.False(select.englishGUI.activeSelf);

		Language.SwitchLanguage(LanguageCode.EN);
		ums.SendMessage("OnLocalize");
		Assert.False(select.arabicGUI.activeSelf);
		Assert.True(select.englishGUI.activeSelf);
	}

	[Fact]
	public void AComicSceneSwitchesToArabicThroughItsLanguageManager()
	{
		// Without a LanguageManager the language stays English; once one exists, the next
		// SetComicLanguage switches to Arabic.
		new GameObject("Story").AddComponent<SetComicLanguage>();
		Host.Frame();
		Assert.Equal(LanguageCode.EN, Language.CurrentLanguage());

		new GameObject("Languages").AddComponent<LanguageManager>();
		new GameObject("Comic").AddComponent<SetComicLanguage>();
		Host.Frame();
		Assert.Equal(LanguageCode.AR, Language.CurrentLanguage());
	}
}

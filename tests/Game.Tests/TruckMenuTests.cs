/*
 * Plays the monster-truck splash and main menu through simulated key presses, clicks and frames,
 * then checks ProfilePrefs keys, MTGlobals fields, Shows texts and Host.Loads. Menu builds the
 * menu camera with every public texture field filled by reflection, plus the car with its paint
 * script. Sam saves a profile in slot 1, and Key presses and releases a key. The constructor sets
 * profilenumber, Lockkey, Terrain and selectWheels to 1, the wheel value the wheels test expects
 * escape to restore.
 */
using System.Reflection;
using UnityEngine;
using Xunit;
using static Scene;

// Monster truck: the splash and the main menu (profiles, car shop, paint, vinyls, options, level select, credits, quit).
public class TruckMenuTests
{
	public TruckMenuTests()
	{
		Scene.ResetTruck();
		MTGlobals.profilenumber = MTGlobals.Lockkey = MTGlobals.Terrain = 1;
		MTGlobals.selectWheels = 1;
	}

	// The menu scene: the camera with the menu (every skin, texture and texture list linked, as the scene links
	// them) and the car on show with its paint script.
	internal static Renderer Menu()
	{
		GameObject camera = new GameObject("MenuCamera", typeof(Animation), typeof(AudioSource), typeof(GlowEffect));
		// Inactive so the fields are filled before GameMainMenu starts.
		camera.SetActive(false);
		GameMainMenu menu = camera.AddComponent<GameMainMenu>();
		// Each public Texture2D[] field gets 100 textures from Host.Placeholder, named by the
		// field plus an index, so an item drawn from a list can be found by name, such as
		// creditsnames0.
		foreach (FieldInfo f in typeof(GameMainMenu).GetFields(BindingFlags.Public | BindingFlags.Instance))
			if (f.FieldType == typeof(Texture2D[]))
			{
				Texture2D[] list = new Texture2D[100];
				for (int i = 0; i < list.Length; i++) list[i] = (Texture2D)Host.Placeholder(typeof(Texture2D), f.Name + i);
				f.SetValue(menu, list);
			}
			else if (typeof(Object).IsAssignableFrom(f.FieldType) && f.GetValue(menu) == null)
				f.SetValue(menu, Host.Placeholder(f.FieldType == typeof(Texture) ? typeof(Texture2D) : f.FieldType, f.Name));
		camera.SetActive(true);
		Renderer car = new GameObject("car", typeof(MeshRenderer)).renderer;
		CustomeTexture paint = car.gameObject.AddComponent<CustomeTexture>();
		// 141 decals, and the same array serves as the stripes, so stripe 130 is in range.
		paint.Customtexture = new Texture2D[141];
		for (int i = 0; i < 141; i++) paint.Customtexture[i] = (Texture2D)Host.Placeholder(typeof(Texture2D), "decal" + i);
		paint.Strips = paint.Customtexture;
		Host.Frame();
		return car;
	}

	// A player "Sam" in profile slot 1 with the money given, as profile creation leaves him.
	static void Sam(int dollars)
	{
		ProfilePrefs.SetString("CurrentPlayerName", "Sam");
		ProfilePrefs.SetString("monster_profile1", "Sam");
		// Keys are built from the name and slot: Sam_Level11 is level 1 in slot 1, Sam1car1 marks
		// car 1 as owned, Sam1car is the chosen car and Sam1Dollar the money. Profile creation in
		// slot 0 writes the same forms, such as ProfileSam_Level10.
		ProfilePrefs.SetInt("Sam_Level11", 1);
		ProfilePrefs.SetInt("Sam1car1", 1);
		ProfilePrefs.SetInt("Sam1car", 1);
		ProfilePrefs.SetInt("Sam1Dollar", dollars);
	}

	// A key pressed for one frame and let go for the next, as a player presses keys.
	internal static void Key(string key, int times = 1)
	{
		// Two frames per press, one with the key down and one with it up, so each press counts
		// once.
		for (int i = 0; i < times; i++) { Host.Press(key); Host.Frames(2); }
	}

	[Fact]
	public void Splash_ShowsBothLogos_ThenOpensTheMenu_AndClearsThePrefsOnTheFirstRunOnly()
	{
		ProfilePrefs.SetInt("Sam1Dollar", 5);
		GameObject splash = new GameObject("Splash", typeof(Animation));
		CompanyLogo logo = splash.AddComponent<CompanyLogo>();
		logo.companylogo = (Texture2D)Host.Placeholder(typeof(Texture2D), "company");
		logo.gamelogo = (Texture2D)Host.Placeholder(typeof(Texture2D), "game");
		Host.Frame();
		// The first run clears the prefs, so the 5 dollars set above are gone.
		Assert.True(Shows("company"));
		Assert.Equal(0, ProfilePrefs.GetInt("Sam1Dollar"));
		Assert.True(splash.animation.IsPlaying("introscreen"));
		Host.Frames(30);
		Assert.True(Shows("game"));
		Assert.Empty(Host.Loads);
		Host.Frames(30);
		Assert.Equal("GameMainMenu", Host.Loads[0]);

		// A second splash leaves the prefs alone.
		ProfilePrefs.SetInt("Sam1Dollar", 5);
		new GameObject("Splash", typeof(Animation), typeof(CompanyLogo));
		Host.Frame();
		Assert.Equal(5, ProfilePrefs.GetInt("Sam1Dollar"));
	}

	[Fact]
	public void AnEmptyProfileSlotTakesAName_AndThePlayerStartsWithLevelOneAndMoney()
	{
		MTGlobals.profilemenu = 1;
		Menu();
		Assert.True(Shows("Select Profile"));
		Assert.True(Shows("EMPTY"));
		Key("return");
		Host.TypeText("Sam");
		Host.Frame();
		// The name field holds ProfileSam after Sam is typed, and that is the name saved.
		Assert.True(Host.Controls.Exists(c => c.kind == "textfield" && c.text == "ProfileSam"));
		Key("return");
		// Slot 0, the empty slot chosen, takes the name, with level 1 unlocked, level 2 locked,
		// 1000 dollars and car 1.
		Assert.Equal("ProfileSam", ProfilePrefs.GetString("monster_profile0"));
		Assert.Equal(1, ProfilePrefs.GetInt("ProfileSam_Level10"));
		Assert.Equal(0, ProfilePrefs.GetInt("ProfileSam_Level20"));
		Assert.Equal(1000, ProfilePrefs.GetInt("ProfileSam0Dollar"));
		Assert.Equal(1, ProfilePrefs.GetInt("ProfileSam0car1"));
		Key("return");
		Host.Frame();
		Assert.True(Shows("Welcome ProfileSam !"));
		Assert.True(Shows("$ :1000"));
		Assert.True(Shows("Start"));
	}

	[Fact]
	public void KeypadEnterOnAnEmptyProfileSlotOpensTheNameEntryWithoutSavingIt()
	{
		MTGlobals.profilemenu = 1;
		Menu();
		// Keypad enter opens the name entry, but slot 0 is not written.
		Key("enter");
		Assert.Equal("", ProfilePrefs.GetString("monster_profile0"));
		Assert.True(Host.Controls.Exists(c => c.kind == "textfield"));
	}

	[Fact]
	public void CarShop_RefusesACarThePlayerCannotPay_AndSellsItWhenHeCan()
	{
		Sam(1000);
		Menu();
		Key("down");
		Key("return");
		// Down then return opens the car shop, and right browses to car 2.
		Key("right");
		Key("return");
		// With 1000 dollars the purchase is refused and nothing changes.
		Assert.Equal(1000, ProfilePrefs.GetInt("Sam1Dollar"));
		Assert.Equal(0, ProfilePrefs.GetInt("Sam1car2"));
		Assert.Equal(1, ProfilePrefs.GetInt("car"));
		Host.Frame();
		Assert.True(Shows("Buy Cars"));

		ProfilePrefs.SetInt("Sam1Dollar", 2500);
		Key("return");
		Key("right");
		Key("return");
		// With 2500 it goes through: 2500 minus 2000 leaves 500, so car 2 costs 2000, and it
		// becomes the chosen car.
		Assert.Equal(500, ProfilePrefs.GetInt("Sam1Dollar"));
		Assert.Equal(1, ProfilePrefs.GetInt("Sam1car2"));
		Assert.Equal(2, ProfilePrefs.GetInt("Sam1car"));
	}

	[Fact]
	public void Paint_TheBodyPalettePaintsTheBodyOnly_AndTheGlassPaletteCancelsBackToItsColour()
	{
		Sam(1000);
		Renderer car = Menu();
		Key("down", 2);
		Key("return");
		Key("right");
		Key("return");
		Host.Click("carcolor5");
		Host.Frame();
		Host.Frame();
		// Palette colour 5 sets the body to 82, 0, 0 and leaves the glass at zero; the car
		// material shows red as 82/255.
		Assert.Equal(new[] { 82, 0, 0 }, new[] { MTGlobals.uni_carcolor_red, MTGlobals.uni_carcolor_green, MTGlobals.uni_carcolor_blue });
		Assert.Equal(new[] { 0, 0, 0 }, new[] { MTGlobals.uni_carcolor_glass_red, MTGlobals.uni_carcolor_glass_green, MTGlobals.uni_carcolor_glass_blue });
		Assert.Equal(82 / 255f, car.material.color.r, 3);
		Key("return");
		Key("right", 5);
		Key("return");
		Host.Click("carcolor12");
		Host.Frames(2);
		Assert.NotEqual(0, MTGlobals.uni_carcolor_glass_red);
		// Escape in the glass palette puts the glass back to its colour from before browsing,
		// zero, and leaves the body at 82.
		Key("escape");
		Assert.Equal(new[] { 0, 0, 0 }, new[] { MTGlobals.uni_carcolor_glass_red, MTGlobals.uni_carcolor_glass_green, MTGlobals.uni_carcolor_glass_blue });
		Assert.Equal(82, MTGlobals.uni_carcolor_red);
	}

	[Fact]
	public void Vinyls_AStripeGoesOnTheStripeDecal_AndEscapeTakesItOff()
	{
		Sam(1000);
		Menu();
		Key("down", 2);
		Key("return");
		Key("right", 2);
		Key("return");
		Key("right");
		Key("return");
		Key("down");
		Key("return");
		Host.Frame();
		// The stripe chosen is decal 130, and escape later takes it back to 0.
		Assert.Equal(130, MTGlobals.uni_carStrips);
		Key("return");
		Key("down");
		Key("escape");
		Host.Frame();
		Assert.Equal(0, MTGlobals.uni_carStrips);
	}

	[Fact]
	public void Wheels_EscapeTakesBackTheWheelBrowsed_AndTheSpeedometerStyleIsKept()
	{
		Sam(1000);
		Menu();
		Key("down", 2);
		Key("return");
		Key("right", 5);
		Key("return");
		Key("right");
		// Browsing right picks wheel 2 at once, and escape restores wheel 1.
		Assert.Equal(2, MTGlobals.selectWheels);
		Key("escape");
		Assert.Equal(1, MTGlobals.selectWheels);
		Key("right", 2);
		Key("return");
		Key("right", 2);
		Key("return");
		Assert.Equal(2, MTGlobals.uni_customspeedometer);
	}

	[Fact]
	public void Options_ShowTheSavedMusicVolume_AClickOnItsSliderSetsIt_AndTheArrowsStepQualityAndResolution()
	{
		Sam(1000);
		ProfilePrefs.SetFloat("uni_musicvolume", 0.3f);
		Menu();
		Key("down", 3);
		Key("return");
		Host.Frame();
		// The slider shows the saved 0.3.
		Assert.True(Host.Controls.Exists(c => c.kind == "slider" && c.text == 0.3f.ToString()));
		Assert.True(Shows("Fastest"));
		Key("right");
		Host.Frame();
		Assert.Equal(1, MTGlobals.uni_qualitysetting);
		Assert.Equal(QualityLevel.Fast, QualitySettings.currentLevel);
		Assert.True(Shows("Fast"));
		Assert.True(Shows("1024x768"));
		// GUI y runs down from the top, so the screen y is 768 minus it. The click lands 100 px
		// into the slider, which is read as 2/3.
		Host.ClickAt(new Vector2(1024 / 3f + 171 + 100, 768 - 358 + 10));
		Host.Frame();
		Assert.Equal(2f / 3f, ProfilePrefs.GetFloat("uni_musicvolume"), 3);
		// Here 1024 / 3 is integer division, 341. This click hits the resolution arrow, which
		// steps 1024x768 to 1280x960 after two frames.
		Host.ClickAt(new Vector2(1024 / 3 + 301 + 10, 768 - 339 + 10));
		Host.Frame();
		Host.Frame();
		Assert.True(Shows("1280x960"));
		Key("escape");
		Host.Frame();
		Assert.True(Shows("Options"));
		// Leaving the options keeps the new volume.
		Assert.Equal(2f / 3f, ProfilePrefs.GetFloat("uni_musicvolume"), 3);
	}

	[Fact]
	public void LevelSelect_LoadsUnlockedLevelsOnly()
	{
		Sam(1000);
		Menu();
		Key("return");
		// Left from the first level reaches a locked one, which shows the lock and loads nothing.
		Key("left");
		Key("return");
		Host.Frame();
		Assert.True(Shows("lockimage"));
		Assert.Empty(Host.Loads);
		Key("right");
		Key("return");
		Assert.Equal(new[] { "Level1" }, Host.Loads);
	}

	[Fact]
	public void LevelSelect_TheBonusLevelNeedsItsUnlockAndMoreThan16000()
	{
		Sam(16001);
		Menu();
		Key("return");
		// 25 steps left reach the bonus level. 16001 is just over the 16000 it needs, yet it still
		// waits for Sam_BonusLevel1.
		Key("left", 25);
		Key("return");
		Assert.Empty(Host.Loads);
		ProfilePrefs.SetInt("Sam_BonusLevel1", 1);
		Key("return");
		Assert.Equal(new[] { "BonusLevel" }, Host.Loads);
	}

	[Fact]
	public void CreditsInstructionsAndQuit()
	{
		Sam(1000);
		Menu();
		Key("down", 5);
		Key("return");
		Host.Frame();
		// The credits, five items down, list creditsnames0.
		Assert.True(Shows("creditsnames0"));
		Key("escape");
		Key("up");
		Key("return");
		Key("return");
		Host.Frame();
		Assert.True(Shows("Leveldetails"));
		Key("escape");
		// Two escapes lead back to the main list, where three steps down reach quit.
		Key("escape");
		Key("down", 3);
		Key("return");
		Assert.True(Application.quit);
	}
}

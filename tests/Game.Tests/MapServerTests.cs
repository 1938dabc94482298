/*
 * Tests the leaderboard scene, the leaderboard panel and the profiles screen against an in-process
 * game server whose accounts and profiles the tests fill and inspect directly. Replies come back
 * asynchronously. Tests therefore either poll with Until, which steps frames and sleeps until a
 * condition holds, or run a fixed number of frames when they check that nothing happened. The
 * constructor restarts the server, points the config at it and rebuilds the local profiles.
 * Screens are made from plain objects carrying the UI components their fields need, and a panel
 * counts as shown while its fade animation runs backwards.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Scene;

// The leaderboards and the profiles screen against the server stand-in.
public class MapServerTests
{
	public MapServerTests()
	{
		Host.Reset();
		// The server is stopped before it starts again, and the address Start returns becomes the
		// game's server URL.
		GameServer.Stop();
		Config.SERVER_URL = GameServer.Start();
		// No saved profiles: the first access makes slot 0, "Player".
		ProfilePrefs.DestroyAll();
		ProfilePrefs.Validate();
	}

	static void Until(System.Func<bool> done)
	{
		// Polls for up to 1000 frames with a 2 ms sleep each, which gives the server's threads
		// time to reply. The condition is asserted again afterwards, so running out of attempts
		// fails the test.
		for (int i = 0; i < 1000 && !done(); i++) { Host.Frame(); System.Threading.Thread.Sleep(2); }
		Assert.True(done());
	}

	static T Part<T>(string name) where T : Component { return new GameObject(name).AddComponent<T>(); }

	static void Ranked(string name, double score)
	{
		// A fresh GUID keys each ranked profile, so two entries never share a key even if their
		// names match.
		string uuid = System.Guid.NewGuid().ToString();
		GameServer.Profiles[uuid] = new GameServer.Profile { uuid = uuid, name = name, score = score };
	}

	// ---- leaderboards

	[Fact]
	public void TheLeaderboardSceneUploadsTheProfileAndShowsTheTopListAndThePlayersRank()
	{
		// Three server profiles plus the local one, whose score of 250 comes from the saved money,
		// produce the ranking the labels expect. A score of 500.4 is shown without decimals.
		Ranked("Huda", 900); Ranked("Omar", 500.4); Ranked("Sami", 100);
		PlayerPrefsAll.SaveItemsInPrefs("PlayerMoney", 250);
		PlayerPrefsAll.SaveItemsInPrefs("XP", 7);
		Application.LoadLevel("LeaderboardScene");
		Host.Frame();
		LeaderboardGUI board = Make<LeaderboardGUI>("Leaderboard", b =>
		{
			b.window = new GameObject("Window").transform; b.loading = new GameObject("Loading").transform;
			b.label1 = Part<UILabel>("Rank"); b.label2 = Part<UILabel>("Name"); b.label3 = Part<UILabel>("Score");
			b.label4 = Part<UILabel>("MyRank"); b.label5 = Part<UILabel>("MyName"); b.label6 = Part<UILabel>("MyScore");
		});
		Host.Frame();
		// After one frame only the loading notice shows; the window replaces it once the answer
		// arrives. The player's own lists run from rank 2, one place above the player's rank 3,
		// down to rank 4.
		Assert.True(board.loading.gameObject.activeSelf);
		Until(() => board.window.gameObject.activeSelf);

		Assert.Equal("1\n2\n3\n4\n", board.label1.text);
		Assert.Equal("Huda\nOmar\nPlayer\nSami\n", board.label2.text);
		Assert.Equal("900\n500\n250\n100\n", board.label3.text);
		Assert.Equal("2\n3\n4\n", board.label4.text);
		Assert.Equal("Omar\nPlayer\nSami\n", board.label5.text);
		Assert.False(board.loading.gameObject.activeSelf);
	}

	[Fact]
	public void WithoutTheServerTheLeaderboardShowsTheNoConnectionNotice()
	{
		// Points the game away from the test server so the request fails.
		Config.SERVER_URL = "http://127.0.0.1:9/";
		Application.LoadLevel("LeaderboardScene");
		Host.Frame();
		LeaderboardGUI board = Make<LeaderboardGUI>("Leaderboard", b =>
		{
			b.window = new GameObject("Window").transform; b.loading = new GameObject("Loading").transform;
			b.noconn = new GameObject("NoConnection").transform;
			new GameObject("Panel").transform.parent = b.noconn;
		});
		Host.Frame();
		// A failed request shows the notice while the window and the loading notice stay hidden,
		// and the notice's Panel child cannot be found by name.
		Until(() => board.noconn.gameObject.activeSelf);
		Assert.False(board.window.gameObject.activeSelf);
		Assert.False(board.loading.gameObject.activeSelf);
		Assert.False(GameObject.Find("NoConnection/Panel") != null);
	}

	[Fact]
	public void TheLeaderboardPanelOpensWithTheListsAndClosesOnTheNextToggle()
	{
		Ranked("Huda", 900);
		// With a score of 40 the local player ranks below the one server profile at 900.
		ProfilePrefs.Score = 40;
		LeaderBoardUI board = Make<LeaderBoardUI>("LeaderBoardPanel", b =>
		{
			b.window = new GameObject("Window").transform; b.loading = new GameObject("Loading").transform;
			b.label1 = Part<UILabel>("Rank"); b.label2 = Part<UILabel>("Name"); b.label3 = Part<UILabel>("Score");
			b.label4 = Part<UILabel>("MyRank"); b.label5 = Part<UILabel>("MyName"); b.label6 = Part<UILabel>("MyScore");
		});
		Host.Frame();
		Assert.False(board.window.gameObject.activeSelf);
		// Two toggles are sent before any answer arrives, and the window still opens. A third
		// toggle closes it at once, without waiting a frame.
		board.SendMessage("Toggle");
		board.SendMessage("Toggle");
		Until(() => board.window.gameObject.activeSelf);

		Assert.Equal("Huda\nPlayer\n", board.label2.text);
		Assert.Equal("\n1\n2\n", board.label4.text);
		board.SendMessage("Toggle");
		Assert.False(board.window.gameObject.activeSelf);
	}

	// ---- the profiles screen

	ProfilesUI ui;

	static Transform Panel(string name)
	{
		GameObject g = new GameObject(name);
		// Each panel's animation clip is named fade, and Shown reads the sign of its speed: a
		// negative speed means the panel is shown.
		g.AddComponent<Animation>().clip.name = "fade";
		return g.transform;
	}
	static bool Shown(Transform panel) { return panel.animation["fade"].speed < 0; }
	/// <summary>
	/// The collider lets Host click the field to focus it before typing.
	/// </summary>
	static UIInput Input(string name) { GameObject g = new GameObject(name); g.AddComponent<BoxCollider>(); return g.AddComponent<UIInput>(); }

	// The profiles screen: its panels (each hides and shows by its animation), fields, labels and the slot buttons.
	void ProfilesScreen()
	{
		ui = Make<ProfilesUI>("Profiles", p =>
		{
			p.profileList = Panel("List"); p.createProfile = Panel("Create"); p.viewProfile = Panel("View"); p.deleteProfile = Panel("Delete");
			p.loginWindow = Panel("Login"); p.registerWindow = Panel("Register"); p.confirmWindow = Panel("Confirm"); p.choiceWindow = Panel("Choice");
			p.changePwdWindow = Panel("ChangePwd"); p.forgotPwdWindow = Panel("ForgotPwd"); p.progressWindow = Panel("Progress"); p.scaffold = Panel("Scaffold");
			p.createProfileNameInput = Input("NewName"); p.viewProfileNameInput = Input("ViewName");
			p.viewProfileLoginLabel = Part<UILabel>("LoginStatus");
			p.viewProfileLoginButton = Part<UIButton>("LoginButton");
			p.viewProfileLoginButton.gameObject.AddComponent<UIButtonMessage>();
			p.viewProfileLoginButton.gameObject.AddComponent<BoxCollider>();
			p.loginWindowLoginInput = Input("Login"); p.loginWindowPasswordInput = Input("Password");
			p.loginWindowStatusLabel = Part<UILabelDynamic>("LoginStatusText");
			p.registerWindowLoginInput = Input("NewLogin"); p.registerWindowPasswordInput = Input("NewPassword"); p.registerWindowNameInput = Input("NewUserName");
			p.registerWindowStatusLabel = Part<UILabelDynamic>("RegisterStatus");
			p.confirmWindowMessageLabel = Part<UILabelDynamic>("ConfirmText");
			p.serverProfileScoreLabel = Part<UILabel>("ServerScore"); p.localProfileScoreLabel = Part<UILabel>("LocalScore");
			p.emailInput = Input("Email"); p.forgetPwdStatusLabel = Part<UILabelDynamic>("ForgotStatus");
			p.oldPwdInput = Input("OldPassword"); p.newPwdInput = Input("NewPwd"); p.changePwdStatusLabel = Part<UILabelDynamic>("ChangePwdStatus");
		});
		for (int i = 0; i < 3; i++)
		{
			int slot = i;
			// Three slot buttons, each holding the profile index it stands for and a collider so
			// it can be clicked.
			Make<ProfileButton>("Slot" + i, b =>
			{
				b.profileIndex = slot; b.gameObject.AddComponent<BoxCollider>();
				b.createLabel = Part<UILabel>("Create" + slot); b.nameLabel = Part<UILabel>("Name" + slot); b.backSprite = Part<UISprite>("Back" + slot);
			});
		}
		Host.Frame();
		// One frame lets the screen and its buttons start before Show opens the list.
		ui.Show();
	}

	void Type(string field, string text)
	{
		// The frame after the click focuses the field, and the frame after typing takes the text
		// in.
		Host.Click(field);
		Host.Frame();
		Host.TypeText(text);
		Host.Frame();
	}

	[Fact]
	public void RegisteringFromAProfileLogsItInAndTheViewOffersSync()
	{
		ProfilesScreen();
		Assert.True(Shown(ui.profileList));
		Assert.Equal("Player", GameObject.Find("Slot0").GetComponent<ProfileButton>().nameLabel.text);
		// Clicking the slot views its profile. A profile with no account has its button call
		// LoginProfile.
		Host.Click("Slot0");
		Until(() => Shown(ui.viewProfile));
		Assert.Equal("LoginProfile", ui.viewProfileLoginButton.GetComponent<UIButtonMessage>().functionName);

		Host.Click("LoginButton");
		Host.Frame();
		Assert.True(Shown(ui.loginWindow));
		// Registration is opened from the login window and the form is filled by typing. The
		// profile then becomes logged in and the view comes back.
		ui.Register();
		Type("NewLogin", "huda@park");
		Type("NewPassword", "sesame");
		Type("NewUserName", "Huda");
		ui.DoRegister();
		Until(() => PRMGR.Instance.IsProfileLogged(0));
		Until(() => Shown(ui.viewProfile));

		// The account holds the password as typed, the view shows the login, the button switches
		// to Sync and the name field is disabled.
		Assert.Equal("sesame", GameServer.Accounts["huda@park"].password);
		Assert.Equal("huda@park", ui.viewProfileLoginLabel.text);
		Assert.Equal("Sync", ui.viewProfileLoginButton.GetComponent<UIButtonMessage>().functionName);
		Assert.False(ui.viewProfileNameInput.enabled);
	}

	[Fact]
	public void ATakenLoginShowsTheServersAnswerAndAFormWithoutItsPasswordFieldSendsNothing()
	{
		GameServer.Accounts["omar"] = new GameServer.Account { login = "omar", password = "x" };
		ProfilesScreen();
		UIInput password = ui.registerWindowPasswordInput;
		// With no password field the register call sends nothing: after a fixed 100 frames the
		// status is still empty. Until is not used here because it waits for something to happen.
		ui.registerWindowPasswordInput = null;
		ui.registerWindowLoginInput.text = "sami"; ui.registerWindowNameInput.text = "Sami";
		ui.DoRegister();
		for (int i = 0; i < 100; i++) { Host.Frame(); System.Threading.Thread.Sleep(2); }
		Assert.Equal("", ui.registerWindowStatusLabel.TextKey);

		ui.registerWindowPasswordInput = password;
		// This time the login already exists on the server, and the server's answer arrives as the
		// status key.
		ui.registerWindowLoginInput.text = "omar"; password.text = "y";
		ui.DoRegister();
		Until(() => ui.registerWindowStatusLabel.TextKey != "");
		Assert.Equal("RegisterLoginExists", ui.registerWindowStatusLabel.TextKey);
	}

	[Fact]
	public void AForgottenPasswordIsRequestedForTheLoginAndTheLoginWindowReturns()
	{
		GameServer.Accounts["huda@park"] = new GameServer.Account { login = "huda@park", password = "x" };
		ProfilesScreen();
		// An unknown address gives the unknown status. After LoginProfile, Forgot copies the typed
		// login into the address field. A known address succeeds, and the login window comes back
		// within 110 frames.
		ui.emailInput.text = "nobody@park";
		ui.RequestPwd();
		Until(() => ui.forgetPwdStatusLabel.TextKey != "");
		Assert.Equal("RecoverPasswordUnknown", ui.forgetPwdStatusLabel.TextKey);

		ui.LoginProfile();
		ui.loginWindowLoginInput.text = "huda@park";
		ui.Forgot();
		Assert.True(Shown(ui.forgotPwdWindow));
		Assert.Equal("huda@park", ui.emailInput.text);
		ui.RequestPwd();
		Until(() => ui.forgetPwdStatusLabel.TextKey == "RecoverPasswordSucceed");
		Host.Frames(110);
		Assert.True(Shown(ui.loginWindow));

		ui.ChangePwd();
		Assert.True(Shown(ui.changePwdWindow));
	}

	// Huda's account (password "sesame") on the server; the first slot's login window sends her login with the password given.
	void LogInToHudasAccount(string password)
	{
		GameServer.Accounts["huda@park"] = new GameServer.Account { login = "huda@park", password = "sesame" };
		ProfilesScreen();
		ui.ViewProfileAt(0);
		Until(() => Shown(ui.viewProfile));
		ui.LoginProfile();
		ui.loginWindowLoginInput.text = "huda@park";
		ui.loginWindowPasswordInput.text = password;
		ui.DoLogin();
	}

	// A logged-in profile changes its account's password: a wrong old one is refused, then the new one logs in and the old no longer.
	[Fact]
	public void AChangedPasswordLogsInAndTheOldOneNoLonger_AWrongOldOneIsRefused()
	{
		LogInToHudasAccount("sesame");
		// A wrong old password is refused and the change window stays open; the right one returns
		// to the view. Logging in again with the old password, still in the field, then fails, and
		// the new password succeeds.
		Until(() => PRMGR.Instance.IsProfileLogged(0) && Shown(ui.viewProfile));

		ui.ChangePwd();
		ui.oldPwdInput.text = "wrong";
		ui.newPwdInput.text = "tahini";
		ui.DoChangePwd();
		Until(() => ui.changePwdStatusLabel.TextKey != "");
		Assert.Equal("ChangePasswordWrong", ui.changePwdStatusLabel.TextKey);
		Assert.True(Shown(ui.changePwdWindow));
		ui.oldPwdInput.text = "sesame";
		ui.DoChangePwd();
		Until(() => Shown(ui.viewProfile));

		ui.LoginProfile();
		ui.DoLogin();
		Until(() => ui.loginWindowStatusLabel.TextKey == "LoginFailed");
		ui.loginWindowPasswordInput.text = "tahini";
		ui.DoLogin();
		Until(() => Shown(ui.viewProfile));
	}

	[Fact]
	public void WhenBothSidesChangedThePlayerChoosesAndKeepingTheLocalOneUploadsIt()
	{
		ProfilesScreen();
		ui.ViewProfileAt(0);
		Until(() => Shown(ui.viewProfile));
		// After the first view the server holds exactly one profile, the one for slot 0. Changing
		// its md5 and the local data makes both sides differ.
		GameServer.Profile onServer = GameServer.Profiles.Values.Single();
		onServer.md5 = "changed elsewhere"; onServer.score = 999;
		ProfilePrefs.Score = 120;
		ProfilePrefs.SetInt("keys", 3);
		ProfilePrefs.Save();

		ui.ViewProfileAt(0);
		// The next view offers the choice and shows both scores. Cancel keeps the local profile,
		// returns to the list and uploads it, which replaces both score and md5; the view then
		// opens again.
		Until(() => Shown(ui.choiceWindow));
		Assert.Equal("999", ui.serverProfileScoreLabel.text);
		Assert.Equal("120", ui.localProfileScoreLabel.text);
		ui.Cancel();
		Assert.True(Shown(ui.profileList));
		// Read under the server's lock: it stores the score before the md5.
		Until(() => { lock (GameServer.Profiles) return onServer.score == 120; });
		Assert.NotEqual("changed elsewhere", onServer.md5);
		Until(() => Shown(ui.viewProfile));
	}

	[Fact]
	public void AnEmptySlotCreatesAProfileWhichCanBeSelectedRenamedAndDeleted()
	{
		ProfilesScreen();
		// Slot 1 is empty, so clicking it opens the create panel, and the newly created profile
		// becomes the current one.
		Host.Click("Slot1");
		Host.Frame();
		Assert.True(Shown(ui.createProfile));
		ui.createProfileNameInput.text = "Sami";
		ui.CreateProfile();
		Host.Frame();
		Assert.Equal("Sami", GameObject.Find("Slot1").GetComponent<ProfileButton>().nameLabel.text);
		Assert.Equal(1, ProfilePrefs.ProfileIndex);

		ui.ViewProfileAt(0);
		Until(() => Shown(ui.viewProfile));
		// Selecting, renaming and deleting each act on the profile viewed just before.
		ui.SelectProfile();
		Assert.Equal(0, ProfilePrefs.ProfileIndex);

		ui.ViewProfileAt(1);
		Until(() => Shown(ui.viewProfile));
		ui.viewProfileNameInput.text = "Samira";
		ui.UpdateProfile();
		Assert.Equal("Samira", PRMGR.Instance.GetProfileName(1));
		ui.ViewProfileAt(1);
		Until(() => Shown(ui.viewProfile));
		ui.ConfirmDeleteProfile();
		Assert.True(Shown(ui.deleteProfile));
		ui.DeleteProfile();
		Host.Frame();
		// After deletion the slot is empty again and its button shows the create label.
		Assert.True(PRMGR.Instance.IsProfileEmpty(1));
		Assert.True(GameObject.Find("Slot1").GetComponent<ProfileButton>().createLabel.enabled);
	}

	[Fact]
	public void LoggingOutAsksFirstAndThenUnlinksTheAccount()
	{
		// The first login uses a wrong password and fails; the right password then links the
		// profile.
		LogInToHudasAccount("wrong");
		Until(() => ui.loginWindowStatusLabel.TextKey == "LoginFailed");
		ui.loginWindowPasswordInput.text = "sesame";
		ui.DoLogin();
		Until(() => PRMGR.Instance.IsProfileLogged(0));

		// Logging out asks first with the Sure? text. Once confirmed, the profile is no longer
		// logged in, the view returns and the server account no longer holds a uuid.
		ui.UndoLoginProfile();
		Assert.True(Shown(ui.confirmWindow));
		Assert.Equal("Sure?", ui.confirmWindowMessageLabel.TextKey);
		ui.Confirm();
		Until(() => !PRMGR.Instance.IsProfileLogged(0));
		Until(() => Shown(ui.viewProfile));
		Assert.Null(GameServer.Accounts["huda@park"].uuid);
	}
}

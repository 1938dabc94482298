/*
 * Draws the main menu's level-selection screen and its vinyl-category picker with Unity's
 * immediate-mode GUI, and reads their keyboard and button input on each call. Both screens share
 * several pieces of state. The latch flags leftkey, rightkey, returnkey and escapekey make a held
 * key act once. The counters mainmenuarrow and mainmenuarrow1 drive the arrow bounce. The
 * MainMenuState string chooses the next screen. Level selection reads lock flags and top-five
 * scores from ProfilePrefs, can start getinfo1 as a coroutine that fills formText1 with global
 * scores, and hands scene loading to ProgressLoadingLevel.
 */
#pragma warning disable 1591

using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

public partial class GameMainMenu : MTBaseFeatures
{
	//for load global score
	public IEnumerator getinfo1()
	{
		// Posts form1 to URL1. The yield suspends until the request ends, so this only works when
		// started through StartCoroutine, as the global score panel does.
		WWW w = new WWW(URL1, form1);
		yield return w;
		// On error formText1 keeps whatever it held before. The request is disposed only on the
		// success path.
		if (w.error == null)
		{
			formText1 = w.text;
			w.Dispose();
		}

		// Only an empty result is replaced by the message, so text from an earlier successful
		// fetch stays on screen after a later failure.
		if (formText1 == string.Empty)
		{
			formText1 = "No Internet Connection....!!";
		}
	}

	//hand checking

	public void CustomLevelselection()
	{
		// num is the bounce amount loaded into an arrow counter on each step. The counter then
		// drops by arrowdelay per call until it goes below zero, which shifts and stretches the
		// arrow labels drawn further down.
		float num = 15;
		GUI.skin = button;
		// The TopFive and Global Score buttons are exclusive: opening one closes the other, and
		// pressing the same one again closes it.
		if (GUI.Button(new Rect(262, 189, 100, 58), string.Empty))
		{
			rankdisplay = !rankdisplay;
			globalrankdisplay = false;
		}

		if (GUI.Button(new Rect(382, 188, 100, 58), string.Empty))
		{
			globalrankdisplay = !globalrankdisplay;
			rankdisplay = false;
		}

		// returnkey is cleared on any call where Enter was not pressed this frame, so the Enter
		// handler below runs once per press.
		if (!Input.GetKeyDown("return") && !Input.GetKeyDown(KeyCode.KeypadEnter))
		{
			returnkey = false;
		}

		// Left (key or the button at x 552) raises levelselectionroll by one. Only the key is
		// gated by leftkey; a click is not. Example: going from roll 25 to 26 plays
		// "levelselectionmenu" once, then clears onesanimation1 so repeated presses at 26 don't
		// replay it.
		if (Input.GetKeyDown(KeyCode.LeftArrow) && !leftkey || GUI.Button(new Rect(552, 52, 98, 98), string.Empty))
		{
			if ((levelselectionroll >= 1))
			{
				audio.Play();
				levelselectionroll = levelselectionroll + 1;
				leftkey = true;
				mainmenuarrow1 = (int)num;
				siteconnect1 = true;

				if ((levelselectionroll == 26) && onesanimation1)
				{
					animation.Play("levelselectionmenu");
					onesanimation1 = false;
				}

				if ((levelselectionroll < 26))
				{
					animation.Play("levelselectionmenu");
					onesanimation = true;
				}
			}
		}

		if (!Input.GetKeyDown(KeyCode.LeftArrow))
		{
			leftkey = false;
		}

		// Right lowers levelselectionroll by one. At roll 1 the step gives 0, neither animation
		// branch runs, and the clamp below restores 1, although the click sound still plays. Each
		// step that leaves roll above 1 rearms onesanimation1 for the left handler.
		if (Input.GetKeyDown(KeyCode.RightArrow) && !rightkey || GUI.Button(new Rect(87, 52, 98, 98), string.Empty))
		{
			if ((levelselectionroll <= 26))
			{
				audio.Play();
				levelselectionroll = levelselectionroll - 1;
				rightkey = true;
				mainmenuarrow = (int)num;
				siteconnect1 = true;

				if ((levelselectionroll == 1) && onesanimation)
				{
					animation.Stop();
					animation.Play("levelselectionmenu1", PlayMode.StopAll);
					onesanimation = false;
				}

				if ((levelselectionroll > 1))
				{
					animation.Stop();
					animation.Play("levelselectionmenu1", PlayMode.StopAll);
					onesanimation1 = true;
				}
			}
		}

		// The clamp keeps roll in 1..26. Every array lookup below relies on that range:
		// levelname[roll], Levels[roll-1..roll+1] and gamelevel[roll-1].
		if ((levelselectionroll > 26))
		{
			levelselectionroll = 26;
		}
		if ((levelselectionroll < 1))
		{
			levelselectionroll = 1;
		}

		if (!Input.GetKeyDown(KeyCode.RightArrow))
		{
			rightkey = false;
		}

		if (mainmenuarrow >= 0)
		{
			mainmenuarrow = (int)(mainmenuarrow - arrowdelay);
		}

		if (mainmenuarrow1 >= 0)
		{
			mainmenuarrow1 = (int)(mainmenuarrow1 - arrowdelay);
		}

		// Example: right after a left step mainmenuarrow1 is 15. The small left arrow is then
		// drawn at x 625 and the large one at y 50 with height 109 (15/2 is 7 in integer
		// division), and both settle back as the counter falls.
		GUI.Label(new Rect(595 + mainmenuarrow1 * 2, 68, 69, 64), hori_Leftarrow_main);
		GUI.Label(new Rect(84 - mainmenuarrow * 2, 68, 69, 64), hori_Rightarrow_main);
		GUI.Label(new Rect(542, 57 - mainmenuarrow1 / 2, 83, 94 + mainmenuarrow1), hori_Leftarrow);
		GUI.Label(new Rect(112, 57 - mainmenuarrow / 2, 83, 94 + mainmenuarrow), hori_Rightarrow);

		//for BackGround Load
		if ((levelselectionroll == 26))
		{
			// Roll 26 is the bonus slot. Only it draws the car background and the unlock
			// requirement text.
			GUI.skin = ski1;
			GUI.Label(new Rect(0, Screen.height - 500, 500, 500), carbackground);
			GUI.skin = ski4;
			GUI.Label(new Rect(0, Screen.height - 60, 487, 265), "To unlock the " + "Bonus" + " Level you must \n complete 25 Level and earn 16000$.");
		}

		//back of Level Selection

		GUI.skin = ski;
		GUI.Label(new Rect(300, 100, 150, 150), "Start");

		GUI.skin = ski4;
		// levelname is indexed by roll itself (1..26), unlike Levels and gamelevel, which are
		// offset by one.
		GUI.Label(new Rect(340, -5, 350, 350), levelname[levelselectionroll]);//for display Main Level

		GUI.skin = ski4;
		GUI.Label(new Rect(275, 200, 150, 150), "TopFive");
		GUI.Label(new Rect(380, 200, 150, 150), "Global Score");

		GUI.skin = button;

		//level display
		GUI.Label(new Rect(Level1_1, Level1_2, Level1_3, Level1_4), Levels[levelselectionroll - 1]);
		// The three preview labels read Levels at roll-1, roll and roll+1. At roll 26 that reaches
		// index 27, so Levels needs at least 28 entries.
		GUI.Label(new Rect(Level2_1, Level2_2, Level2_3, Level2_4), Levels[levelselectionroll + 1 - 1]);
		GUI.Label(new Rect(Level3_1, Level3_2, Level3_3, Level3_4), Levels[levelselectionroll + 2 - 1]);

		//for image load
		if (loadingtex)
			{
				GUI.skin = ski;
				GUI.Label(new Rect(Screen.width / 2, Screen.height / 2, 200, 200), "Loading...");
			}

		GUI.skin = button;

		// For levels 1 to 25, a zero in the "<player>_Level<roll><profile>" pref means locked and
		// draws the lock overlay. The bonus slot uses the "_BonusLevel" key instead.
		if ((levelselectionroll <= 25))
		{
			//for lock image
			if (ProfilePrefs.GetInt(ProfilePrefs.GetString("CurrentPlayerName") + "_Level" + levelselectionroll + MTGlobals.profilenumber) == 0)
			{
				GUI.Label(new Rect(311, 6, 132, 132), lockimage);
			}
		}

		if ((levelselectionroll == 26)) 
		{
			//for lock image
			if (ProfilePrefs.GetInt(ProfilePrefs.GetString("CurrentPlayerName") + "_BonusLevel" + MTGlobals.profilenumber) == 0)
			{
				GUI.Label(new Rect(311, 6, 132, 132), lockimage);
			}
		}

		//Hand pressing
		if (Input.GetKeyDown("return") || Input.GetKeyDown(KeyCode.KeypadEnter) || GUI.Button(new Rect(240, -46, 279, 279), string.Empty) || GUI.Button(new Rect(Screen.width - 368, Screen.height - 87, 218, 104), string.Empty))
		{
			// The latch keeps the actions below from repeating while Enter stays down or the Start
			// area is clicked again in the same press.
			if (!returnkey)
			{
				returnkey = true;
				// Before any load, copies the global "car" pref into the current player's
				// per-profile car key.
				ProfilePrefs.SetInt(ProfilePrefs.GetString("CurrentPlayerName") + MTGlobals.profilenumber + "car",
				                    ProfilePrefs.GetInt("car"));
				audio.Play();

				//for load images
				if (((levelselectionroll == 26) && ProfilePrefs.GetInt(playersprofilename + "_BonusLevel" + MTGlobals.profilenumber) != 0))
				{
					// For the bonus slot, loadingtex is set as soon as the bonus flag is nonzero.
					// The scene loads only when the Dollar balance is strictly above 16000, so
					// 16001 loads and 16000 does not. This flag is keyed by playersprofilename,
					// not by the CurrentPlayerName pref.
					loadingtex = true;
					if (ProfilePrefs.GetInt(ProfilePrefs.GetString("CurrentPlayerName")+ MTGlobals.profilenumber +"Dollar") > 16000)
					{ProgressLoadingLevel.loadLevel("BonusLevel");}
				}


				print(string.Empty + playersprofilename + "_" + gamelevel[levelselectionroll - 1] + string.Empty + MTGlobals.profilenumber);

				// Regular levels are playable when
				// "<playersprofilename>_<gamelevel[roll-1]><profile>" is nonzero. That scene is
				// then loaded, and Loading... is shown from the next call.
				if ((ProfilePrefs.GetInt(playersprofilename + "_" + gamelevel[levelselectionroll - 1] + string.Empty + MTGlobals.profilenumber) != 0) && (levelselectionroll != 26))
				{
					print("ok");
					ProgressLoadingLevel.loadLevel(gamelevel[levelselectionroll - 1]);
					loadingtex = true;
				}
			}
		}

		if (rankdisplay)
		{
			// All fifteen locals hold gamelevel[roll-1]. They serve only as the key prefix for the
			// five leaderboard rows below.
			string gamelevel1 = this.gamelevel[levelselectionroll - 1 + 1 - 1];
			string gamelevel2 = this.gamelevel[levelselectionroll - 1 + 1 - 1];
			string gamelevel3 = this.gamelevel[levelselectionroll - 1 + 1 - 1];
			string gamelevel4 = this.gamelevel[levelselectionroll - 1 + 1 - 1];
			string gamelevel5 = this.gamelevel[levelselectionroll - 1 + 1 - 1];
			string gamelevel11 = this.gamelevel[levelselectionroll - 1 + 1 - 1];
			string gamelevel21 = this.gamelevel[levelselectionroll - 1 + 1 - 1];
			string gamelevel31 = this.gamelevel[levelselectionroll - 1 + 1 - 1];
			string gamelevel41 = this.gamelevel[levelselectionroll - 1 + 1 - 1];
			string gamelevel51 = this.gamelevel[levelselectionroll - 1 + 1 - 1];
			string gamelevel12 = this.gamelevel[levelselectionroll - 1 + 1 - 1];
			string gamelevel22 = this.gamelevel[levelselectionroll - 1 + 1 - 1];
			string gamelevel32 = this.gamelevel[levelselectionroll - 1 + 1 - 1];
			string gamelevel42 = this.gamelevel[levelselectionroll - 1 + 1 - 1];
			string gamelevel52 = this.gamelevel[levelselectionroll - 1 + 1 - 1];

			//backgeround image
			GUI.Label(new Rect(200, 240, 392, 335), escapebackgroundmenu);

			//top1
			GUI.Label(new Rect(225, 255, 125, 30), "1.");

			if ((levelselectionroll != 26))
			{
				// The stored rank integer indexes coins to choose a medal image. The bonus slot
				// skips the medal and appends " $" to the score, and only when a score is stored.
				GUI.Label(new Rect(268, 250, 41, 36), coins[ProfilePrefs.GetInt(gamelevel12 + "_Player1rank")]);
				GUI.Label(new Rect(475, 250, 122, 25), ProfilePrefs.GetString(gamelevel4 + "_Player1score"));
			}

			if ((levelselectionroll == 26) && ProfilePrefs.GetString(gamelevel4 + "_Player1score") != string.Empty)
			{
				GUI.Label(new Rect(475, 250, 122, 25), ProfilePrefs.GetString(gamelevel4 + "_Player1score") + " $");
			}

			GUI.Label(new Rect(320, 250, 122, 25), ProfilePrefs.GetString(gamelevel1 + "_Player1name"));

			//top2
			GUI.Label(new Rect(225, 287, 125, 30), "2.");

			if ((levelselectionroll != 26))
			{
				GUI.Label(new Rect(268, 283, 41, 36), coins[ProfilePrefs.GetInt(gamelevel22 + "_Player2rank")]);
				GUI.Label(new Rect(475, 283, 122, 25), ProfilePrefs.GetString(gamelevel5 + "_Player2score"));
			}

			if ((levelselectionroll == 26) && ProfilePrefs.GetString(gamelevel5 + "_Player2score") != string.Empty)
			{
				GUI.Label(new Rect(475, 283, 122, 25), ProfilePrefs.GetString(gamelevel5 + "_Player2score") + " $");
			}

			GUI.Label(new Rect(320, 283, 122, 25), ProfilePrefs.GetString(gamelevel2 + "_Player2name"));

			//for top3
			GUI.Label(new Rect(225, 325, 125, 30), "3.");

			if ((levelselectionroll != 26))
			{
				GUI.Label(new Rect(268, 318, 41, 36), coins[ProfilePrefs.GetInt(gamelevel32 + "_Player3rank")]);
				GUI.Label(new Rect(475, 318, 122, 25), ProfilePrefs.GetString(gamelevel3 + "_Player3score"));
			}

			GUI.Label(new Rect(320, 318, 122, 25), ProfilePrefs.GetString(gamelevel3 + "_Player3name"));

			if ((levelselectionroll == 26) && ProfilePrefs.GetString(gamelevel3 + "_Player3score") != string.Empty)
			{
				GUI.Label(new Rect(475, 318, 122, 25), ProfilePrefs.GetString(gamelevel3 + "_Player3score") + " $");
			}

			//top4
			GUI.Label(new Rect(225, 358, 125, 30), "4.");

			if ((levelselectionroll != 26))
			{
				GUI.Label(new Rect(268, 353, 41, 36), coins[ProfilePrefs.GetInt(gamelevel42 + "_Player4rank")]);
				GUI.Label(new Rect(475, 353, 122, 25), ProfilePrefs.GetString(gamelevel41 + "_Player4score"));
			}

			GUI.Label(new Rect(320, 353, 122, 25), ProfilePrefs.GetString(gamelevel4 + "_Player4name"));

			if ((levelselectionroll == 26) && ProfilePrefs.GetString(gamelevel41 + "_Player4score") != string.Empty)
			{
				GUI.Label(new Rect(475, 353, 122, 25), ProfilePrefs.GetString(gamelevel41 + "_Player4score") + " $");
			}

			//top5
			GUI.Label(new Rect(225, 392, 125, 30), "5.");

			if ((levelselectionroll != 26))
			{
				GUI.Label(new Rect(268, 388, 41, 36), coins[ProfilePrefs.GetInt(gamelevel52 + "_Player5rank")]);
				GUI.Label(new Rect(475, 388, 122, 25), ProfilePrefs.GetString(gamelevel51 + "_Player5score"));
			}

			GUI.Label(new Rect(320, 388, 122, 25), ProfilePrefs.GetString(gamelevel5 + "_Player5name"));

			if ((levelselectionroll == 26) && ProfilePrefs.GetString(gamelevel51 + "_Player5score") != string.Empty)
			{
				GUI.Label(new Rect(475, 388, 122, 25), ProfilePrefs.GetString(gamelevel51 + "_Player5score") + " $");
			}
		}

		//Global Admin
		GUI.skin = ski4;
		// tablename1 is refreshed on every call, whether or not the global panel is open.
		tablename1 = gamelevel[levelselectionroll - 1 + 1 - 1];
		if (globalrankdisplay)
		{
			if ((levelselectionroll <= 25))
			{
				URL1 = "www.yourwebsite.com/serversidecode.php";
				form1.AddField("myform_table", tablename1);
				// siteconnect1 is set by each level step and cleared right after StartCoroutine.
				// At most one fetch therefore starts per step while the panel is open, and
				// formText1 keeps the last result until it arrives.
				if (siteconnect1)
				{
					StartCoroutine(getinfo1());
					siteconnect1 = false;
				}
				//top
				GUI.Label(new Rect(200, 240, 392, 335), escapebackgroundmenu);

				//down
				GUI.Label(new Rect(200, 414, 392, 335), escapebackgroundmenu);

				//for scroll
				scrollViewVector = GUI.BeginScrollView(new Rect(198, 251, 346, 355), scrollViewVector, new Rect(186, 263, 700, 3000));
				// The fetched text sits in a 700 by 3000 content area inside a 346 by 355
				// viewport. scrollViewVector holds the scroll position between calls.
				GUI.TextArea(new Rect(207, 254, 700, 3000), formText1);
				GUI.EndScrollView();
			}

			if ((levelselectionroll == 26))
			{
				// The bonus slot queries a fixed "Bonus" table instead of a gamelevel entry.
				tablename1 = "Bonus";
				URL1 = "www.yourwebsite.com/serversidecode.php";
				form1.AddField("myform_table", tablename1);

				if (siteconnect1)
				{
					StartCoroutine(getinfo1());
					siteconnect1 = false;
				}

				//top
				GUI.Label(new Rect(200, 240, 392, 335), escapebackgroundmenu);

				//down
				GUI.Label(new Rect(200, 414, 392, 335), escapebackgroundmenu);

				scrollViewVector = GUI.BeginScrollView(new Rect(198, 251, 346, 355), scrollViewVector, new Rect(186, 263, 700, 3000));
				GUI.TextArea(new Rect(207, 254, 700, 3000), formText1);
				GUI.EndScrollView();
			}
		}

		//back button
		backtomainmenu();
	}

	/// <summary>
	/// Plays the click and sets the state to "Vinyls" right away, with no key check.
	/// </summary>
	public void backtovinylsmenu()
	{
		audio.Play();

		MainMenuState = "Vinyls";
	}

	//add klick in vinyl world
	public void customizecarVinylsmenu()
	{
		// vinylsmenuselectionitemroll ranges over 0..2 and picks the flame, stripe or national
		// flag screen when Enter is pressed.
		float num = 15;
		GUI.skin = button;
		if (!Input.GetKeyDown("escape"))
		{
			escapekey = false;
		}

		if (!Input.GetKeyDown("return") && !Input.GetKeyDown(KeyCode.KeypadEnter))
		{
			returnkey = false;
		}

		// vinylsmenu gates only drawing and arrow navigation. The Enter and Escape handlers below
		// run either way.
		if (vinylsmenu)
		{
			if (mainmenuarrow >= 0)
			{
				mainmenuarrow = (int)(mainmenuarrow - arrowdelay);
			}

			if (mainmenuarrow1 >= 0)
			{
				mainmenuarrow1 = (int)(mainmenuarrow1 - arrowdelay);
			}

			// Stepping left loads start offsets -290, -145, 0 and 135. They then slide right by
			// timercal per call toward their resting positions -130, 0, 130 and 260.
			if (Input.GetKeyDown(KeyCode.LeftArrow) && !leftkey || GUI.Button(new Rect(0, 52, 98, 98), string.Empty))
			{
				if ((vinylsmenuselectionitemroll > 0))
				{
					audio.Play();
					vinylsmenuselectionitem = vinylsmenuselectionitem - 150;
					vinylsmenuselectionitemroll = vinylsmenuselectionitemroll - 1;
					leftkey = true;
					mainmenuarrow = (int)num;
					customizeleft = true;
					customizeright = false;
					customizebutton1 = -290;
					customizebutton2 = -145;
					customizebutton3 = 0;
					customizebutton4 = 135;
				}
			}

			if (!Input.GetKeyDown(KeyCode.LeftArrow))
			{
				leftkey = false;
			}

			// Stepping right loads start offsets 0, 130, 260 and 390, which slide left toward the
			// same resting positions.
			if (Input.GetKeyDown(KeyCode.RightArrow) && !rightkey || GUI.Button(new Rect(381, 52, 98, 98), string.Empty))
			{
				if ((vinylsmenuselectionitemroll < 2))
				{
					audio.Play();
					vinylsmenuselectionitem = vinylsmenuselectionitem + 150;
					vinylsmenuselectionitemroll = vinylsmenuselectionitemroll + 1;
					rightkey = true;
					mainmenuarrow1 = (int)num;
					customizeleft = false;
					customizeright = true;
					customizebutton1 = 0;
					customizebutton2 = 130;
					customizebutton3 = 260;
					customizebutton4 = 390;
				}
			}

			if (!Input.GetKeyDown(KeyCode.RightArrow))
			{
				rightkey = false;
			}

			GUI.Label(new Rect(444 + mainmenuarrow1 * 2, 68, 69, 64), hori_Leftarrow_main);
			GUI.Label(new Rect(6 - mainmenuarrow * 2, 68, 69, 64), hori_Rightarrow_main);


			//vinyl border blink
			float f = Mathf.PingPong(Time.time, 1f);
			// The alpha comes from Mathf.PingPong(Time.time, 1), so the board and both large
			// arrows fade between 0 and 1 each second. Alpha is then reset to 1 so later labels
			// are opaque.
			Color color = GUI.color;
			color.a = f;
			GUI.color = color;
			GUI.Label(new Rect(155, 72, 200, 200), board);
			GUI.Label(new Rect(390, 57 - mainmenuarrow1 / 2, 83, 94 + mainmenuarrow1), hori_Leftarrow);
			GUI.Label(new Rect(35, 57 - mainmenuarrow / 2, 83, 94 + mainmenuarrow), hori_Rightarrow);

			float f1 = 1;
			Color color4 = GUI.color;
			color4.a = f1;
			GUI.color = color4;

			//change of buttons
			if ((customizebutton1 <= -130) && customizeleft)
			{
				// Each offset moves while on its side of the resting point. The test includes
				// equality, so it can pass that point by one step. Example with timercal 40: -290,
				// -250, -210, -170, -130, then -90.
				customizebutton1 = (int)(customizebutton1 + timercal);
			}

			if ((customizebutton2 <= 0) && customizeleft)
			{
				customizebutton2 = (int)(customizebutton2 + timercal);
			}

			if ((customizebutton3 <= 130) && customizeleft)
			{
				customizebutton3 = (int)(customizebutton3 + timercal);
			}

			if ((customizebutton4 <= 260) && customizeleft)
			{
				customizebutton4 = (int)(customizebutton4 + timercal);
			}

			if ((customizebutton1 >= -130) && customizeright)
			{
				customizebutton1 = (int)(customizebutton1 - timercal);
			}

			if ((customizebutton2 >= 0) && customizeright)
			{
				customizebutton2 = (int)(customizebutton2 - timercal);
			}

			if ((customizebutton3 >= 130) && customizeright)
			{
				customizebutton3 = (int)(customizebutton3 - timercal);
			}

			if ((customizebutton4 >= 260) && customizeright)
			{
				customizebutton4 = (int)(customizebutton4 - timercal);
			}

			// The centred label shifts 20 pixels right when the last category is selected.
			int num2 = 0;
			if ((vinylsmenuselectionitemroll == 2))
			{
				num2 = 20;
			}

			GUI.skin = ski1;

			// Labels show vinylsmenu1 entries roll-2 and roll-1 only when those indexes are zero
			// or more. Entry roll+1 is always read, so vinylsmenu1 needs at least four entries.
			if ((vinylsmenuselectionitemroll - 2 >= 0))
			{
				GUI.Label(new Rect(customizebutton1, 78, 265, 40), vinylsmenu1[Mathf.Abs(vinylsmenuselectionitemroll) - 2]);
			}

			if ((vinylsmenuselectionitemroll - 1 >= 0))
			{
				GUI.Label(new Rect(customizebutton2, 78, 265, 40), vinylsmenu1[Mathf.Abs(vinylsmenuselectionitemroll) - 1]);
			}

			GUI.skin = ski;

			GUI.Label(new Rect(customizebutton3 + num2, 78, 265, 40), vinylsmenu1[Mathf.Abs(vinylsmenuselectionitemroll)]);

			GUI.skin = ski1;

			GUI.Label(new Rect(customizebutton4, 78, 265, 40), vinylsmenu1[Mathf.Abs(vinylsmenuselectionitemroll) + 1]);

			GUI.skin = button;

			// vinylsmenuselectionitem is set to a fixed position for each roll, which overrides
			// the ±150 applied in the arrow handlers.
			if ((vinylsmenuselectionitemroll == 0))
			{
				vinylsmenuselectionitem = -200;
			}

			if ((vinylsmenuselectionitemroll == 1))
			{
				vinylsmenuselectionitem = -63;
			}

			if ((vinylsmenuselectionitemroll == 2))
			{
				vinylsmenuselectionitem = 115;
			}
		}

		if (Input.GetKeyDown("return") || Input.GetKeyDown(KeyCode.KeypadEnter) || GUI.Button(new Rect(161, 52, 157, 98), string.Empty) || GUI.Button(new Rect(Screen.width - 368, Screen.height - 87, 218, 104), string.Empty))
		{
			if (!returnkey)
			{
				returnkey = true;
				audio.Play();

				// The roll at the moment Enter is handled picks the next MainMenuState.
				if ((vinylsmenuselectionitemroll == 0))
				{
					MainMenuState = "customizecarflame";
				}

				if ((vinylsmenuselectionitemroll == 1))
				{
					MainMenuState = "customizecarstripe";
				}

				if ((vinylsmenuselectionitemroll == 2))
				{
					MainMenuState = "customizecarnationalflag";
				}
			}
		}

		// escapekey is reset near the top of this method on any call without Escape down, so one
		// press calls backtocustomizemenu once.
		if (Input.GetKeyDown("escape") || GUI.Button(new Rect(Screen.width - 165, Screen.height - 59, 163, 72), string.Empty))
		{
			if (!escapekey)
			{
				backtocustomizemenu();
				escapekey = true;
			}
		}
	}

	//back to main menu
	public void backtomainmenu()
	{
		// Escape or the bottom-right button returns to "mainmenu". The escapekey latch stops a
		// held key from firing again until it is released.
		GUI.skin = button;

		//key pressing
		//Esc press
		if (Input.GetKeyDown("escape") || GUI.Button(new Rect(Screen.width - 165, Screen.height - 59, 163, 72), string.Empty))
		{
			if (!escapekey)
			{
				audio.Play();
				MainMenuState = "mainmenu";
				escapekey = true;
			}
		}

		//Esc pressing
		if (!Input.GetKeyDown("escape"))
		{
			escapekey = false;
		}
	}

	public void backtomainmenu1()
	{
		GUI.skin = button;

		//key pressing
		//Esc press
		if (Input.GetKeyDown("escape") || GUI.Button(new Rect(Screen.width - 165, Screen.height - 59, 163, 72), string.Empty))
		{
			if (!escapekey)
			{
				audio.Play();
				MainMenuState = "mainmenu";
				escapekey = true;
				// Unlike backtomainmenu, this also writes tempcar, unboxed to an int, back into
				// the "car" pref.
				ProfilePrefs.SetInt("car", RuntimeServices.UnboxInt32(tempcar));
			}
		}

		//Esc pressing
		if (!Input.GetKeyDown("escape"))
		{
			escapekey = false;
		}
	}

	public void backtomainmenu2()
	{
		// Switches state with no input check. It sets escapekey so handlers gated on that flag
		// ignore Escape until a call where it isn't pressed clears the flag.
		audio.Play();
		escapekey = true;
		MainMenuState = "mainmenu";
	}
}

#pragma warning restore 1591

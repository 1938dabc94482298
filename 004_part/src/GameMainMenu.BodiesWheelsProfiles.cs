/*
 * Draws the screens for picking a car body, a wheel set, a player profile and a car colour, and
 * handles their input, using Unity's immediate-mode GUI, which redraws each screen in full on
 * every call. The three pickers read keys and on-screen buttons the same way. A latch flag per key
 * allows one step per press. A counter set to bs on each step and lowered by arrowdelay makes the
 * arrows bounce. Label positions slide by timercal toward fixed rest slots. Choices go to
 * MTGlobals as the user browses, and confirming or escaping leaves through backtocustomizemenu or
 * a new MainMenuState. Profiles live in ProfilePrefs under keys built from the player name and
 * slot number, which createplayer fills when a new name is confirmed.
 */
using UnityEngine;

public partial class GameMainMenu : MTBaseFeatures
{
    /// <summary>
    /// Moves bodyselectionitemroll between 0 and -7, so its absolute value, 0 to 7, is the body
    /// index. It shows that body with its neighbours above and below and writes the index to
    /// MTGlobals.uni_Body. The slide and bounce advance once per call, so this must run on every
    /// GUI pass while the screen is open.
    /// </summary>
    public virtual void customizecarbodys()
    {
        // bs is the bounce size copied into mainmenuarrow or mainmenuarrow1 on each step.
        float bs = 15f;
        GUI.skin = button;

        // Up moves toward index 0: a roll of -3 becomes -2, so the highlight goes from carbody[3]
        // to carbody[2], and at roll 0 the press is ignored. upkey stops a second step while
        // GetKeyDown is still true within the same frame.
        if ((Input.GetKeyDown(KeyCode.UpArrow) && upkey == false || GUI.Button(new Rect(161, 58, 157, 98), "")))
        {

            if ((bodyselectionitemroll) < 0)
            {

                bodyselectionitemrollitem -= 40;
                ++bodyselectionitemroll;
                audio.Play();
                upkey = true;
                // The three labels restart about 40 pixels above their rest rows and slide down
                // into place below.
                mainmenuarrow = (int)bs;
                startbutton2 = 110;
                startbutton3 = 150;
                startbutton4 = 190;
                startbuttonup = true;
                startbuttondown = false;

            }
        }
        // Clearing the latch once GetKeyDown is false lets the next press step again.
        if (!Input.GetKeyDown(KeyCode.UpArrow)) upkey = false;

        if ((Input.GetKeyDown(KeyCode.DownArrow) && downkey == false || GUI.Button(new Rect(161, 263, 157, 98), "")))
        {

            // Down moves toward index 7: a roll of 0 becomes -1, and at -7 the press is ignored.
            if ((bodyselectionitemroll) > -7)
            {

                bodyselectionitemrollitem += 40;
                --bodyselectionitemroll;
                audio.Play();
                downkey = true;
                mainmenuarrow1 = (int)bs;
                // The labels restart below their rest rows and slide up.
                startbutton2 = 190;
                startbutton3 = 235;
                startbutton4 = 275;
                startbuttonup = false;
                startbuttondown = true;
            }
        }
        if (!Input.GetKeyDown(KeyCode.DownArrow)) downkey = false;

        // The bounce counter drops by arrowdelay per call until it passes below zero: with an
        // arrowdelay of 5 it goes 15, 10, 5, 0, -5 and then stays put.
        if (mainmenuarrow >= 0) mainmenuarrow = (int)(mainmenuarrow - arrowdelay);
        if (mainmenuarrow1 >= 0) mainmenuarrow1 = (int)(mainmenuarrow1 - arrowdelay);

        // The arrow images shift by twice the counter, so at 15 the up arrow is drawn at y 20
        // rather than 50 and eases back as the counter falls.
        GUI.Label(new Rect(210, 50 - mainmenuarrow * 2, 69, 64), backgroundimage3);
        GUI.Label(new Rect(210, 311 + mainmenuarrow1 * 2, 69, 64), backgroundimage6);

        // PingPong takes alpha from 0 to 1 and back over two seconds. Alpha is set back to 1 after
        // the pulsing board and arrows, so the list below draws opaque.
        float a = Mathf.PingPong(Time.time, 1.0f);
        Color newColor = GUI.color;
        newColor.a = a;
        GUI.color = newColor;
        GUI.Label(new Rect(140, 179, 200, 200), board);
        // The height grows with the counter while y moves up by half of it, so the arrow stretches
        // about its middle.
        GUI.Label(new Rect(198, 83 - mainmenuarrow / 2, 83, 94 + mainmenuarrow), ver_uparrow);
        GUI.Label(new Rect(198, 255 - mainmenuarrow1 / 2, 83, 94 + mainmenuarrow1), ver_downarrow);
        a = 1.0f;
        newColor = GUI.color;
        newColor.a = a;
        GUI.color = newColor;

        // Each label moves by timercal per call until it passes its rest row of 150, 190 or 235,
        // and startbuttonup or startbuttondown picks the direction. After an up step, for example,
        // startbutton2 climbs from 110 until it exceeds 150.
        if (startbutton2 <= 150 && startbuttonup) startbutton2 = (int)(startbutton2 + timercal);
        if (startbutton3 <= 190 && startbuttonup) startbutton3 = (int)(startbutton3 + timercal);
        if (startbutton4 <= 235 && startbuttonup) startbutton4 = (int)(startbutton4 + timercal);
        if (startbutton2 >= 150 && startbuttondown) startbutton2 = (int)(startbutton2 - timercal);
        if (startbutton3 >= 190 && startbuttondown) startbutton3 = (int)(startbutton3 - timercal);
        if (startbutton4 >= 235 && startbuttondown) startbutton4 = (int)(startbutton4 - timercal);

        GUI.skin = ski1;
        // The row above is skipped at index 0, where abs minus 1 would be -1. The centre row uses
        // the ski skin, the neighbours ski1.
        if ((Mathf.Abs(bodyselectionitemroll) - 1) >= 0) GUI.Label(new Rect(110, startbutton2, 265, 40), carbody[Mathf.Abs(bodyselectionitemroll) - 1]);
        GUI.skin = ski;
        GUI.Label(new Rect(110, startbutton3, 265, 40), carbody[Mathf.Abs(bodyselectionitemroll)]);
        GUI.skin = ski1;
        GUI.Label(new Rect(110, startbutton4, 265, 40), carbody[Mathf.Abs(bodyselectionitemroll) + 1]);
        GUI.skin = button;

        // uni_Body follows the highlight on every call, so the body is already stored before Enter
        // is pressed.
        if (Mathf.Abs(bodyselectionitemroll) >= 0) selectionBody = Mathf.Abs(bodyselectionitemroll);
        MTGlobals.uni_Body = selectionBody;


        // Enter, keypad Enter, the middle button between the arrows or the lower-right button
        // confirm. returnkey lets only one confirm run until neither Enter key reports GetKeyDown.
        if (Input.GetKeyDown("return") || Input.GetKeyDown(KeyCode.KeypadEnter) || GUI.Button(new Rect(161, 158, 157, 98), "") || GUI.Button(new Rect(Screen.width - 368, Screen.height - 87, 218, 104), ""))
        {
            if (!returnkey)
            {
                audio.Play();
                backtocustomizemenu();
                returnkey = true;
            }
        }

        if (Input.GetKeyDown("escape") || GUI.Button(new Rect(Screen.width - 165, Screen.height - 59, 163, 72), ""))
        {
            if (!escapekey)
            {
                audio.Play();
                escapekey = true;
                // Escape writes body 0, not the highlighted body, before leaving.
                MTGlobals.uni_Body = 0;
                backtocustomizemenu();
            }
        }
        if (!Input.GetKeyDown("escape")) escapekey = false;
        if (!Input.GetKeyDown("return") && !Input.GetKeyDown(KeyCode.KeypadEnter)) returnkey = false;

    }


    /// <summary>
    /// wheelmenuselectionitemroll steps from 0 to 3, and carwheelselection, a 1-based index clamped
    /// to 1..4, moves with it. MTGlobals.selectWheels takes carwheelselection on every call.
    /// </summary>
    public virtual void customizecarwheels()
    {
        float bs = 15f;
        GUI.skin = button;

        // In this method the Enter latch is cleared at the start of the call, before the confirm
        // check.
        if (!Input.GetKeyDown("return") && !Input.GetKeyDown(KeyCode.KeypadEnter)) returnkey = false;

        GUI.Label(new Rect(20, 52, 265, 50), "Car Wheels :");
        GUI.Label(new Rect(606 + mainmenuarrow1 * 2, 40, 55, 55), hori_Leftarrow_main);
        GUI.Label(new Rect(200 - mainmenuarrow * 2, 40, 55, 55), hori_Rightarrow_main);

        float a = Mathf.PingPong(Time.time, 1.0f);
        Color newColor = GUI.color;
        newColor.a = a;
        GUI.color = newColor;
        GUI.Label(new Rect(313, 40, 200, 200), board);
        GUI.Label(new Rect(565, 34 - mainmenuarrow1 / 2, 99, 69 + mainmenuarrow1), hori_Leftarrow);
        GUI.Label(new Rect(224, 34 - mainmenuarrow / 2, 99, 69 + mainmenuarrow), hori_Rightarrow);
        a = 1.0f;
        newColor = GUI.color;
        newColor.a = a;
        GUI.color = newColor;

        if (!Input.GetKeyDown(KeyCode.RightArrow)) rightkey = false;
        if (!Input.GetKeyDown(KeyCode.LeftArrow)) leftkey = false;

        // A left step turns carwheelselection 3 into 2. At roll 0 the press is ignored.
        if ((Input.GetKeyDown(KeyCode.LeftArrow) && leftkey == false || GUI.Button(new Rect(203, 40, 74, 55), "")))
        {
            if ((wheelmenuselectionitemroll) > 0)
            {
                audio.Play();

                wheelmenuselectionitemroll--;
                carwheelselection--;
                leftkey = true;
                if (carwheelselection <= 1) carwheelselection = 1;

                mainmenuarrow = (int)bs;
                customizeleft = true;
                customizeright = false;
                // After a left step the five labels restart at 0, 30, 160, 290 and 410 and slide
                // right toward their rest slots 30, 160, 290, 410 and 540.
                customizebutton11 = 0;
                customizebutton21 = 30;
                customizebutton31 = 160;
                customizebutton41 = 290;
                customizebutton51 = 410;
            }
        }

        if ((Input.GetKeyDown(KeyCode.RightArrow) && rightkey == false || GUI.Button(new Rect(576, 40, 74, 55), "")))
        {
            if ((wheelmenuselectionitemroll) < 3)
            {
                audio.Play();

                wheelmenuselectionitemroll++;
                carwheelselection++;
                rightkey = true;
                if (carwheelselection >= 4) carwheelselection = 4;
                mainmenuarrow1 = (int)bs;
                customizeleft = false;
                customizeright = true;
                // After a right step the labels start one slot further right, from 160 to 670, and
                // slide left into the same rest slots.
                customizebutton11 = 160;
                customizebutton21 = 290;
                customizebutton31 = 410;
                customizebutton41 = 540;
                customizebutton51 = 670;
            }
        }

        if (mainmenuarrow >= 0) mainmenuarrow = (int)(mainmenuarrow - arrowdelay);
        if (mainmenuarrow1 >= 0) mainmenuarrow1 = (int)(mainmenuarrow1 - arrowdelay);

        // Each slot moves by timercal per call until it passes its rest x, in the direction set by
        // customizeleft or customizeright.
        if (customizebutton11 <= 30 && customizeleft) customizebutton11 = (int)(customizebutton11 + timercal);
        if (customizebutton21 <= 160 && customizeleft) customizebutton21 = (int)(customizebutton21 + timercal);
        if (customizebutton31 <= 290 && customizeleft) customizebutton31 = (int)(customizebutton31 + timercal);
        if (customizebutton41 <= 410 && customizeleft) customizebutton41 = (int)(customizebutton41 + timercal);
        if (customizebutton51 <= 540 && customizeleft) customizebutton51 = (int)(customizebutton51 + timercal);
        if (customizebutton11 >= 30 && customizeright) customizebutton11 = (int)(customizebutton11 - timercal);
        if (customizebutton21 >= 160 && customizeright) customizebutton21 = (int)(customizebutton21 - timercal);
        if (customizebutton31 >= 290 && customizeright) customizebutton31 = (int)(customizebutton31 - timercal);
        if (customizebutton41 >= 410 && customizeright) customizebutton41 = (int)(customizebutton41 - timercal);
        if (customizebutton51 >= 540 && customizeright) customizebutton51 = (int)(customizebutton51 - timercal);

        GUI.skin = ski1;
        // The five slots show carwheel[sel-3] through carwheel[sel+1], and the ski skin marks
        // carwheel[sel-1], the chosen wheel under the 1-based index. At sel 1, for example, the
        // first two slots are hidden (indices -2 and -1), carwheel[0] is highlighted, and
        // carwheel[1] and carwheel[2] follow.
        if ((carwheelselection - 3) >= 0) GUI.Label(new Rect(customizebutton11, 48, 265, 40), carwheel[Mathf.Abs(carwheelselection) - 3]);
        if ((carwheelselection - 2) >= 0) GUI.Label(new Rect(customizebutton21, 48, 265, 40), carwheel[Mathf.Abs(carwheelselection) - 2]);
        GUI.skin = ski;
        if ((carwheelselection - 1) >= 0) GUI.Label(new Rect(customizebutton31, 48, 265, 40), carwheel[Mathf.Abs(carwheelselection) - 1]);
        GUI.skin = ski1;
        GUI.Label(new Rect(customizebutton41, 48, 265, 40), carwheel[Mathf.Abs(carwheelselection)]);
        GUI.Label(new Rect(customizebutton51, 48, 265, 40), carwheel[Mathf.Abs(carwheelselection) + 1]);
        GUI.skin = button;

        // selectWheels holds the 1-based value, not the array index.
        MTGlobals.selectWheels = carwheelselection;

        // Confirming keeps selectWheels as written above and returns to the customize menu.
        if (Input.GetKeyDown("return") || Input.GetKeyDown(KeyCode.KeypadEnter) || GUI.Button(new Rect(Screen.width - 368, Screen.height - 87, 218, 104), ""))
        {
            if (!returnkey)
            {
                if (ProfilePrefs.GetInt("car") >= 2)
                {
                    backtocustomizemenu();
                    returnkey = true;
                }
                else
                {
                    backtocustomizemenu();
                    returnkey = true;
                }
            }
        }

        if (Input.GetKeyDown("escape") || GUI.Button(new Rect(Screen.width - 165, Screen.height - 59, 163, 72), ""))
        {
            if (!escapekey)
            {
                escapekey = true;
                // Escape puts back playerwheel, dropping the wheel that was browsed to.
                MTGlobals.selectWheels = playerwheel;
                backtocustomizemenu();
            }
        }
        if (!Input.GetKeyDown("escape")) escapekey = false;
    }


    /// <summary>
    /// Runs in two modes chosen by displayprofile. Mode 0 browses the ten slots 0 to 9 with the
    /// arrows, and mode 1 shows a name field for filling an "EMPTY" slot.
    /// </summary>
    public virtual void playerprofileselection()
    {
        float bs = 15f;

        if (displayprofile == 0)
        {


            GUI.Label(new Rect(Screen.width * 0.25f, Screen.height * 0.27f, 500, 500), backgroundimage);

            GUI.skin = ski1;
            GUI.Label(new Rect(Screen.width / 3, Screen.height / 3, 245, 50), "Select Profile");

            // Shows slots roll-2 to roll+2, with the centre one in the ski skin and raised 12
            // pixels. Slots below 0 are skipped, and profile0 to profile4 add horizontal offsets.
            if ((profileselectionroll - 2) >= 0) GUI.Label(new Rect(Screen.width / 3 - 62 + profile0, Screen.height / 3 + 65, 245, 50), playerprofile[profileselectionroll - 2]);
            if ((profileselectionroll - 1) >= 0) GUI.Label(new Rect(Screen.width / 3 - 62 + profile1, Screen.height / 3 + 65, 245, 50), playerprofile[profileselectionroll - 1]);

            GUI.skin = ski;
            GUI.Label(new Rect(Screen.width / 3 - 62 + profile2, Screen.height / 3 + 53, 245, 50), playerprofile[profileselectionroll]);

            GUI.skin = ski1;
            GUI.Label(new Rect(Screen.width / 3 - 62 + profile3, Screen.height / 3 + 65, 245, 50), playerprofile[profileselectionroll + 1]);
            GUI.Label(new Rect(Screen.width / 3 - 62 + profile4, Screen.height / 3 + 65, 245, 50), playerprofile[profileselectionroll + 2]);

            // When the centred slot is taken, playersprofilename gets the stored CurrentPlayerName
            // rather than that slot's own name. On an "EMPTY" slot it becomes "Profile", which
            // then fills the name field.
            if (playerprofile[profileselectionroll] != "EMPTY") playersprofilename = ProfilePrefs.GetString("CurrentPlayerName");
            else playersprofilename = "Profile";

            GUI.skin = button;

            // tanim is local and starts false on each call, so the decrement branch sees it true
            // only if the increment branch ran in the same call.
            bool tanim = false;
            // LeftArrow, or the button right of the board, increments the slot. A step from 8 to 9
            // plays "profileanimation" only while twosanimation is set, then clears it. A step
            // from 3 to 4 always plays it. A step from 9 to 10 plays nothing and is clamped back
            // to 9 below.
            if ((Input.GetKeyDown(KeyCode.LeftArrow) && leftkey == false || GUI.Button(new Rect(Screen.width / 3 + 345, Screen.height / 3 + 27, 98, 98), "")))
            {
                if (profileselectionroll >= 0)
                {
                    profileselectionroll++;
                    leftkey = true;
                    mainmenuarrow1 = (int)bs;
                    audio.Play();

                    if (profileselectionroll == 9 && twosanimation)
                    {
                        animation.Play("profileanimation", PlayMode.StopAll);
                        twosanimation = false;
                    }

                    if (profileselectionroll < 9)
                    {
                        animation.Play("profileanimation", PlayMode.StopAll);
                        tanim = true;
                    }

                }
            }
            if (!Input.GetKeyDown(KeyCode.LeftArrow)) leftkey = false;

            // Decrements the slot. Landing above 0 plays "profileanimation1" and sets
            // twosanimation, so the next step onto slot 9 animates again. A step from 1 to 0 plays
            // it only when tanim is set, and 0 to -1 plays nothing and is clamped to 0.
            if ((Input.GetKeyDown(KeyCode.RightArrow) && rightkey == false || GUI.Button(new Rect(Screen.width / 3 - 88, Screen.height / 3 + 29, 98, 98), "")))
            {

                if (profileselectionroll <= 9)
                {
                    profileselectionroll--;
                    rightkey = true;
                    mainmenuarrow = (int)bs;
                    audio.Play();

                    if (profileselectionroll == 0)
                    {
                        if (tanim)
                        {
                            animation.Play("profileanimation1", PlayMode.StopAll);
                            tanim = false;
                        }
                    }

                    if (profileselectionroll > 0)
                    {
                        animation.Play("profileanimation1", PlayMode.StopAll);
                        twosanimation = true;
                    }
                }
            }


            // The clamp runs after both handlers and before the confirm below indexes
            // playerprofile with the slot.
            if (profileselectionroll > 9) profileselectionroll = 9;
            if (profileselectionroll < 0) profileselectionroll = 0;
            if (mainmenuarrow >= 0) mainmenuarrow = (int)(mainmenuarrow - arrowdelay);
            if (mainmenuarrow1 >= 0) mainmenuarrow1 = (int)(mainmenuarrow1 - arrowdelay);

            // Confirming an "EMPTY" slot switches to name entry. Any other slot becomes
            // CurrentPlayerName, profilenumber is set to the slot, and the menu state goes to
            // "mainmenu".
            if (Input.GetKeyDown("return") || Input.GetKeyDown(KeyCode.KeypadEnter) || GUI.Button(new Rect(Screen.width / 3 + 93, Screen.height / 3 + 27, 157, 98), "") || GUI.Button(new Rect(Screen.width - 313, Screen.height - 60, 156, 75), ""))
            {
                if (!returnkey)
                {
                    audio.Play();
                    if (playerprofile[profileselectionroll] == "EMPTY")
                    {
                        displayprofile = 1;
                        returnkey = true;
                    }
                    else
                    {

                        ProfilePrefs.SetString("CurrentPlayerName", playerprofile[profileselectionroll]);
                        MTGlobals.profilenumber = profileselectionroll;

                        MainMenuState = "mainmenu";
                        returnkey = true;
                        playerprofilemenu = false;


                        // "car" is set to 1 here, the same value createplayer writes.
                        ProfilePrefs.SetInt("car", 1);
                        playersprofilename = ProfilePrefs.GetString("CurrentPlayerName");

                    }
                }
            }
            if (!Input.GetKeyDown("return") && !Input.GetKeyDown(KeyCode.KeypadEnter)) returnkey = false;


            if (!Input.GetKeyDown(KeyCode.LeftArrow)) leftkey = false;
            if (!Input.GetKeyDown(KeyCode.RightArrow)) rightkey = false;

            GUI.Label(new Rect(Screen.width / 3 + mainmenuarrow1 * 2 + 390, Screen.height / 3 + 47, 69, 64), hori_Leftarrow_main);
            GUI.Label(new Rect(Screen.width / 3 - mainmenuarrow * 2 - 100, Screen.height / 3 + 49, 69, 64), hori_Rightarrow_main);

            float a = Mathf.PingPong(Time.time, 1.0f);
            Color newColor = GUI.color;
            newColor.a = a;
            GUI.color = newColor;

            GUI.skin = ski1;
            GUI.Label(new Rect(Screen.width / 3 + 91, Screen.height / 3 - 18, 200, 200), board);
            GUI.Label(new Rect(Screen.width / 3 + 335, Screen.height / 3 - mainmenuarrow1 / 2 + 34, 83, 94 + mainmenuarrow1), hori_Leftarrow);
            GUI.Label(new Rect(Screen.width / 3 - 63, Screen.height / 3 - mainmenuarrow / 2 + 34, 83, 94 + mainmenuarrow), hori_Rightarrow);
        }

        if (displayprofile == 1)
        {
            GUI.SetNextControlName("playersprofilename");
            GUI.FocusControl("playersprofilename");
            GUI.Label(new Rect(Screen.width / 3 - 71, Screen.height / 3 - 195, 550, 550), playerprofileimage);
            GUI.skin = ski2;
            playersprofilename = GUI.TextField(new Rect(Screen.width / 3 + 118, Screen.height / 3 + 30, 198, 30), playersprofilename);
            GUI.skin = button;

            escandenterkey(true, true);

            // The name is saved under "monster_profile" plus the slot, the key checkplayer reads,
            // and is also copied into playerprofile so the list shows it. CurrentPlayerName and
            // profilenumber must be written before createplayer, which builds its keys from both.
            if (Input.GetKeyDown("return") || Input.GetKeyDown(KeyCode.KeypadEnter) || GUI.Button(new Rect(Screen.width - 313, Screen.height - 60, 156, 75), ""))
            {
                if (!returnkey)
                {
                    displayprofile = 0;
                    returnkey = true;

                    ProfilePrefs.SetString("monster_profile" + profileselectionroll, playersprofilename);

                    playerprofile[profileselectionroll] = playersprofilename;

                    ProfilePrefs.SetString("CurrentPlayerName", playersprofilename);
                    MTGlobals.profilenumber = profileselectionroll;

                    ProfilePrefs.SetString(playerprofilename[profileselectionroll], playersprofilename);

                    createplayer();
                }
            }

            // Escape goes back to the list without writing anything, so the slot stays "EMPTY".
            if (Input.GetKeyDown("escape") || GUI.Button(new Rect(Screen.width - 165, Screen.height - 59, 163, 72), ""))
            {
                if (!escapekey)
                {
                    escapekey = true;
                    displayprofile = 0;
                }
            }

            if (!Input.GetKeyDown("escape")) escapekey = false;
            if (!Input.GetKeyDown("return") && !Input.GetKeyDown(KeyCode.KeypadEnter)) returnkey = false;
        }
    }


    /// <summary>
    /// Counts how many consecutive saved slots, ending at slot 9, match the entered name; any
    /// mismatch resets l to 0.
    /// </summary>
    public virtual void checkplayer()
    {
        l = 0;
        // If slots 8 and 9 both hold "Ann" and "Ann" is entered, l ends at 2 and the name becomes
        // "Ann2". A match at slot 4 followed by a different name at slot 9 leaves l at 0 and the
        // name unchanged.
        for (int i = 0; i <= 9; i++)
        {
            string PlayeName = ProfilePrefs.GetString("monster_profile" + i);
            if (PlayeName == playersprofilename) l++;
            else l = 0;
        }

        if (l != 0)
            playersprofilename = playersprofilename + "" + l;
    }

    /// <summary>
    /// Fills a new profile by joining a name, a fixed part and MTGlobals.profilenumber with no
    /// separator: for "Ann" in slot 3, level 1 is "Ann_Level13" = 1 and cash is "Ann3Dollar" =
    /// 1000. The level and cash keys use CurrentPlayerName, while the car1 to car4 keys use
    /// playersprofilename. On the confirm path both hold the same name.
    /// </summary>
    public virtual void createplayer()
    {
        ProfilePrefs.SetInt(ProfilePrefs.GetString("CurrentPlayerName") + "_Level1" + MTGlobals.profilenumber, 1);
        ProfilePrefs.SetInt(ProfilePrefs.GetString("CurrentPlayerName") + "_BonusLevel" + MTGlobals.profilenumber, 0);
        ProfilePrefs.SetInt(playersprofilename + MTGlobals.profilenumber + "car1", 1);
        ProfilePrefs.SetInt(playersprofilename + MTGlobals.profilenumber + "car2", 0);
        ProfilePrefs.SetInt(playersprofilename + MTGlobals.profilenumber + "car3", 0);
        ProfilePrefs.SetInt(playersprofilename + MTGlobals.profilenumber + "car4", 0);
        ProfilePrefs.SetInt("car", 1);

        // Levels 2 to 25 start at 0. Only level 1, car1 and the "car" keys start at 1.
        for (int j = 2; j <= 25; j++) ProfilePrefs.SetInt(ProfilePrefs.GetString("CurrentPlayerName") + "_Level" + j + MTGlobals.profilenumber, 0);
        ProfilePrefs.SetInt(ProfilePrefs.GetString("CurrentPlayerName") + MTGlobals.profilenumber + "car", 1);

        ProfilePrefs.SetInt(ProfilePrefs.GetString("CurrentPlayerName") + MTGlobals.profilenumber + "Dollar", 1000);
    }
	
	/// <summary>
	/// Draws a five-column grid of carcolor entries. selectionGridInt keeps the pick across calls
	/// and also indexes carcolor1 for the preview swatch drawn last.
	/// </summary>
	public virtual void colorpalettefunction(bool GlasscolorPalette)
	{
		GUI.skin=guiskin;
		escandenterkey(true,true);
		GUI.Label(new Rect(18,-53,450,600),backgroundbox);
		// With five columns, ten entries would fill two rows of the 190 by 390 rect.
		selectionGridInt = GUI.SelectionGrid(new Rect(50, 50, 190, 390),selectionGridInt, carcolor, 5);
		// The body palette runs the body positioning, the glass palette the glass positioning.
		if(!GlasscolorPalette) imageposition();
		else imagepositionGlass();
		// temp6 and temp5 are read after imageposition or imagepositionGlass has run in this call.
		GUI.Label(new Rect(temp6,temp5,30,30),carcolor1[selectionGridInt]);		
    }
}

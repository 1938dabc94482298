/*
 * Draws three main-menu screens with Unity's immediate-mode GUI: a settings screen, a scrolling
 * credits screen, and a two-item instruction carousel that opens a detail panel. Each method
 * redraws its whole screen and handles input in the same call. Keyboard presses and invisible
 * on-screen buttons feed the same branches. These branches work through fields shared with the
 * rest of the partial class: MainMenuState, the left/right/escape/return key latches and the arrow
 * animation counters. Settings are applied as soon as they change, through QualitySettings,
 * Screen, ProfilePrefs and MTGlobals.
 */
using UnityEngine;

public partial class GameMainMenu : MTBaseFeatures
{
    public override void gamesetup()
    {
        // Starting size of an arrow's press animation: a counter set to this value shrinks by
        // arrowdelay on each call, and the arrows are drawn offset by the counter.
        float Speedarrow = 15;


        GUI.skin = button;

        GUILayout.BeginArea(new Rect(0, 0, Screen.width, Screen.height));
        GUI.Label(new Rect(Screen.width - 160, Screen.height - 54, 390, 57), Esckey1);

        GUI.Label(new Rect(Screen.width / 3 - 74, Screen.height - 420, 584, 319), backgroundbox1);

        GUI.Label(new Rect(Screen.width / 3, Screen.height - 400, 150, 50), "Master Volume      :");
        // The slider returns the new value, so the field must hold it between calls or the slider
        // would snap back.
        Mastervolume = GUI.HorizontalSlider(new Rect(Screen.width / 3f + 172, Screen.height - 393, 150, 20), Mastervolume, 0f, 1.0f);

        MTGlobals.uni_mastervolume = Mastervolume;

        GUI.Label(new Rect(Screen.width / 3, Screen.height - 360, 150, 50), "Music Volume       : ");
        Musicvolume = GUI.HorizontalSlider(new Rect(Screen.width / 3f + 171, Screen.height - 358, 150, 20), Musicvolume, 0f, 1.0f);
        // Written on every call, not only when the slider moves.
        ProfilePrefs.SetFloat("uni_musicvolume", Musicvolume);


        GUI.Label(new Rect(Screen.width / 3, Screen.height - 320, 150, 50), "Resolution            :");
        GUI.Label(new Rect(Screen.width / 3, Screen.height - 280, 150, 50), "Quality                :");
        GUI.Label(new Rect(Screen.width / 3, Screen.height - 240, 150, 50), "FullScreen            :");
        GUI.Label(new Rect(Screen.width / 3 - 1, Screen.height - 212, 250, 50), "Post Processing \nEffect                 :");


        // The escape latch is cleared whenever Escape is not reported down in this event; the
        // check inside skips the action while the latch is still set.
        if (!Input.GetKeyDown("escape")) escapekey = false;

        if (Input.GetKeyDown("escape") || GUI.Button(new Rect(Screen.width - 165, Screen.height - 59, 163, 72), string.Empty))
        {
            if (!escapekey)
            {
                audio.Play();
                MainMenuState = "mainmenu";
            }



        }
        // qualitycount is kept within 0..5 by the clamps below, so setquality needs at least six
        // entries.
        GUI.Label(new Rect(Screen.width / 3 + 241, Screen.height - 281, 150, 50), setquality[qualitycount]);

        // && binds tighter than ||, so this reads (key pressed and not latched) or the invisible
        // button left of the quality label. Setting leftkey here keeps the key from also driving
        // the resolution row further down in the same press.
        if (Input.GetKeyDown(KeyCode.LeftArrow) && !leftkey || GUI.Button(new Rect(Screen.width / 3 + 157, Screen.height - 292, 74, 55), string.Empty))
        {
            if (qualitycount > 0)
            {
                audio.Play();
                customqualityselectionitemroll++;

                leftkey = true;

                // Restarts the left arrow's bounce animation at 15.
                mainmenuarrow = (int)Speedarrow;
                qualitycount--;

                print(qualitycount);

            }

        }
        if (Input.GetKeyDown(KeyCode.RightArrow) && !rightkey || GUI.Button(new Rect(Screen.width / 3 + 301, Screen.height - 292, 74, 55), string.Empty))
        {
            // Allows a step up only from 4 or below, so the highest value reached is 5.
            if (qualitycount <= 4)
            {
                audio.Play();

                customqualityselectionitemroll--;

                rightkey = true;

                mainmenuarrow1 = (int)Speedarrow;

                qualitycount++;

            }


        }


        // Backstop clamps that keep the index inside the six quality levels.
        if (qualitycount >= 5) qualitycount = 5;

        if (qualitycount < 0) qualitycount = 0;

        MTGlobals.uni_qualitysetting = qualitycount;

        // Indices 0..5 map in order to the six QualityLevel values; for example, 3 selects Good.
        // The level is assigned on every call.
        if (MTGlobals.uni_qualitysetting == 0) QualitySettings.currentLevel = QualityLevel.Fastest;

        if (MTGlobals.uni_qualitysetting == 1) QualitySettings.currentLevel = QualityLevel.Fast;

        if (MTGlobals.uni_qualitysetting == 2) QualitySettings.currentLevel = QualityLevel.Simple;

        if (MTGlobals.uni_qualitysetting == 3) QualitySettings.currentLevel = QualityLevel.Good;

        if (MTGlobals.uni_qualitysetting == 4) QualitySettings.currentLevel = QualityLevel.Beautiful;

        if (MTGlobals.uni_qualitysetting == 5) QualitySettings.currentLevel = QualityLevel.Fantastic;

        //FullScreen

        userfullscreen = GUI.Toggle(new Rect(Screen.width / 3f + 162, Screen.height - 234, 194, 26), userfullscreen, "FullScreen");
        // Setup for Fullscreen;
        if (userfullscreen && fullscreen)
        {

            // fullscreen holds the opposite of the mode last applied, so SetResolution runs once
            // per toggle change. Turning the toggle on while fullscreen is true applies fullscreen
            // and sets the flag false, and later calls skip this until the toggle is turned off.
            fullscreen = false;

            //set the resolution according to the user;

            Screen.SetResolution(resolutions[resolutioncount].width, resolutions[resolutioncount].height, userfullscreen);

        }
        if (!userfullscreen && !fullscreen)
        {

            // The mirror case: turning the toggle off applies windowed mode once and sets the flag
            // back to true.
            fullscreen = true;

            //set the resolution according to the user;

            Screen.SetResolution(resolutions[resolutioncount].width, resolutions[resolutioncount].height, userfullscreen);

        }

        // Arrow images slide outward by twice the counter; at a counter of 15 the right arrow sits
        // 30 px further right and eases back as the counter decays.
        GUI.Label(new Rect(Screen.width / 3 + 327 + mainmenuarrow1 * 2, Screen.height - 294, 56, 56), hori_Leftarrow_main);
        GUI.Label(new Rect(Screen.width / 3 + 156 - mainmenuarrow * 2, Screen.height - 294, 56, 56), hori_Rightarrow_main);

        // Overlay arrows grow by the counter and move up by half of it to stay centred; a counter
        // of 15 gives height 80 and a 7 px upward shift, since 15/2 is integer division.
        GUI.Label(new Rect(Screen.width / 3 + 296, Screen.height - 298 - mainmenuarrow1 / 2, 65 + 0, 65 + mainmenuarrow1), hori_Leftarrow);
        GUI.Label(new Rect(Screen.width / 3 + 182, Screen.height - 298 - mainmenuarrow / 2, 65 + 0, 65 + mainmenuarrow), hori_Rightarrow);

        // Arrow Arrangements;


        if (mainmenuarrow >= 0) mainmenuarrow = (int)(mainmenuarrow - arrowdelay);
        // Counters decay only while non-negative, so they stop just below zero; with an arrowdelay
        // of 4, 15 becomes 11, 7, 3, -1 and then stays.
        if (mainmenuarrow1 >= 0) mainmenuarrow1 = (int)(mainmenuarrow1 - arrowdelay);

        // Counters for the resolution row's arrows, decayed here before that row is drawn.
        if (mainmenuarrow2 >= 0) mainmenuarrow2 = (int)(mainmenuarrow2 - arrowdelay);
        if (mainmenuarrow3 >= 0) mainmenuarrow3 = (int)(mainmenuarrow3 - arrowdelay);

        //for controls

        if (!Input.GetKeyDown(KeyCode.RightArrow)) rightkey = false;

        // A latch is released only when its key is not down in this event. A press already taken
        // by the quality row therefore keeps its latch, and the resolution branch below then
        // reacts only to its own on-screen button.
        if (!Input.GetKeyDown(KeyCode.LeftArrow)) leftkey = false;




        GUI.skin = button;
        if (Input.GetKeyDown(KeyCode.LeftArrow) && !leftkey || GUI.Button(new Rect(Screen.width / 3 + 157, Screen.height - 339, 74, 55), string.Empty))
        {
            if (resolutioncount > 0)
            {
                audio.Play();

                customqualityselectionitemroll++;

                leftkey = true;

                mainmenuarrow2 = (int)Speedarrow;
                resolutioncount--;

                // The > 0 guard makes this clamp a backstop only.
                if (resolutioncount < 0) resolutioncount = 0;

                //set the resolution according to the user;

                Screen.SetResolution(resolutions[resolutioncount].width, resolutions[resolutioncount].height, userfullscreen);

            }

        }
        if (Input.GetKeyDown(KeyCode.RightArrow) && !rightkey || GUI.Button(new Rect(Screen.width / 3 + 301, Screen.height - 339, 74, 55), string.Empty))
        {
            // This check lets the index step one past the end, and the clamp below pulls it back.
            // With four resolutions at index 3, it goes to 4, back to 3, and the same resolution
            // is reapplied with the click sound.
            if (resolutioncount < resolutions.Length)
            {
                audio.Play();

                customqualityselectionitemroll--;

                rightkey = true;

                mainmenuarrow3 = (int)Speedarrow;

                resolutioncount++;

                if (resolutioncount > (resolutions.Length) - 1) resolutioncount = (resolutions.Length) - 1;

                //set the resolution according to the user;

                Screen.SetResolution(resolutions[resolutioncount].width, resolutions[resolutioncount].height, userfullscreen);
            }

        }
        GUI.skin = button;
        // Shows the live screen size rather than the selected resolutions entry.
        GUI.Label(new Rect(Screen.width / 3 + 233, Screen.height - 324, 150, 50), Screen.width + "x" + Screen.height);


        GUI.Label(new Rect(Screen.width / 3 + 327 + mainmenuarrow3 * 2, Screen.height - 339, 56, 56), hori_Leftarrow_main);
        GUI.Label(new Rect(Screen.width / 3 + 156 - mainmenuarrow2 * 2, Screen.height - 339, 56, 56), hori_Rightarrow_main);

        GUI.Label(new Rect(Screen.width / 3 + 296, Screen.height - 343 - mainmenuarrow3 / 2, 65 + 0, 65 + mainmenuarrow3), hori_Leftarrow);
        GUI.Label(new Rect(Screen.width / 3 + 182, Screen.height - 343 - mainmenuarrow2 / 2, 65 + 0, 65 + mainmenuarrow2), hori_Rightarrow);




        postprocess = GUI.Toggle(new Rect(Screen.width / 3f + 162, Screen.height - 196, 194, 26), postprocess, "Post Processing Effect");
        // The toggle is mirrored into the global as 1 or 0 on every call.
        if (postprocess) MTGlobals.uni_postprocessing = 1;
        else MTGlobals.uni_postprocessing = 0;




        // Closes the full-screen area opened at the top; each BeginArea needs a matching EndArea.
        GUILayout.EndArea();

    }
    /// <summary>
    /// Draws only the key hint images chosen by the two flags; it handles no input.
    /// </summary>
    public override void escandenterkey(bool Enter, bool Esc)
    {
        if (Enter) GUI.Label(new Rect(Screen.width - 351, Screen.height - 73, 192, 241), Enterkey);
        if (Esc) GUI.Label(new Rect(Screen.width - 160, Screen.height - 54, 390, 57), Esckey);
    }


    public override void credits()
    {
        GUI.skin = button;

        GUI.Label(new Rect(Screen.width - 160, Screen.height - 54, 390, 57), Esckey1);

        // Scrolls at 10 px per second, independent of frame rate; the label's y is Screen.height
        // minus this offset, so the text rises from the bottom.
        creditsrolllitem += 10 * Time.deltaTime;

        // Wraps after three screen heights; on a 720 px screen the roll restarts after 2160 px,
        // about 216 seconds.
        if (creditsrolllitem >= Screen.height * 3) creditsrolllitem = 0;

        // Only the first creditsnames entry is drawn, as one large label.
        GUI.Label(new Rect((Screen.width / 2f) - 199, (Screen.height) - creditsrolllitem, 1500, 2000), creditsnames[0]);

        if (!Input.GetKeyDown("escape")) escapekey = false;
        // Returns to the main menu without the click sound that the other screens play.
        if (Input.GetKeyDown("escape") && !escapekey || GUI.Button(new Rect(Screen.width - 165, Screen.height - 59, 163, 72), string.Empty))
        {
            MainMenuState = "mainmenu";
        }
    }

    /// <summary>
    /// Runs the instruction screen: a carousel of items 0 and 1 chosen with arrows, then Enter
    /// opens that item's panel by setting instructionmenustate.
    /// </summary>
    public override void instruction()
    {
        float Speedarrow = 15;
        GUI.skin = button;
        // The return latch clears only when neither Enter key is down, so holding Enter opens a
        // panel just once.
        if (!Input.GetKeyDown(KeyCode.Return) && !Input.GetKeyDown(KeyCode.KeypadEnter)) returnkey = false;

        int visiblecal;
        // The carousel is drawn only while instructionmenudisplay is set; choosing an item clears
        // it, so only the detail panel shows.
        if (instructionmenudisplay)
        {
            GUI.Label(new Rect(Screen.width - 298, Screen.height - 54, 157, 57), Enterkey);

            GUI.Label(new Rect(Screen.width - 160, Screen.height - 54, 390, 57), Esckey1);

            // Arrow Arrangements;
            if (mainmenuarrow >= 0) mainmenuarrow = (int)(mainmenuarrow - arrowdelay);
            if (mainmenuarrow1 >= 0) mainmenuarrow1 = (int)(mainmenuarrow1 - arrowdelay);



            // Unlike the settings screen, these rects use fixed pixels from the top-left corner.
            if (Input.GetKeyDown(KeyCode.LeftArrow) && !leftkey || GUI.Button(new Rect(0, 52, 98, 98), string.Empty))
            {
                if (instructionitemroll > 0)
                {
                    audio.Play();
                    // Going back to item 0 places the three labels at -110, 0 and 210, and the
                    // steps below slide them right toward 6, 110 and 300.
                    instructionitemrollitem = 0;
                    instructionitemroll -= 1;


                    leftkey = true;

                    mainmenuarrow = (int)Speedarrow;

                    customizeleft = true;
                    customizeright = false;
                    carinstructionmov1 = -110;
                    carinstructionmov2 = 0;
                    carinstructionmov3 = 210;
                }
            }

            if (!Input.GetKeyDown(KeyCode.LeftArrow)) leftkey = false;

            if (Input.GetKeyDown(KeyCode.RightArrow) && !rightkey || GUI.Button(new Rect(381, 52, 98, 98), string.Empty))
            {
                // There are only two items, so 1 is the maximum. The labels start at 110, 210 and
                // 350 and slide left toward the same targets.
                if (instructionitemroll < 1)
                {
                    audio.Play();
                    instructionitemrollitem = -120;
                    instructionitemroll = 1;

                    rightkey = true;

                    mainmenuarrow1 = (int)Speedarrow;

                    customizeleft = false;
                    customizeright = true;

                    carinstructionmov1 = 110;
                    carinstructionmov2 = 210;
                    carinstructionmov3 = 350;
                }
            }

            if (!Input.GetKeyDown(KeyCode.RightArrow)) rightkey = false;




            // Each label moves by timercal per call until it passes its target. With timercal 10,
            // the first label goes from -110 to 10 in 12 calls and then stops.
            if (carinstructionmov1 <= 6 && customizeleft) carinstructionmov1 = (int)(carinstructionmov1 + timercal);
            if (carinstructionmov2 <= 110 && customizeleft) carinstructionmov2 = (int)(carinstructionmov2 + timercal);
            if (carinstructionmov3 <= 300 && customizeleft) carinstructionmov3 = (int)(carinstructionmov3 + timercal);

            if (carinstructionmov1 >= 6 && customizeright) carinstructionmov1 = (int)(carinstructionmov1 - timercal);
            if (carinstructionmov2 >= 110 && customizeright) carinstructionmov2 = (int)(carinstructionmov2 - timercal);
            if (carinstructionmov3 >= 300 && customizeright) carinstructionmov3 = (int)(carinstructionmov3 - timercal);

            // Base x of the centre label. At rest, item 0 sits at 18+110+0 = 128 and item 1 at
            // 140+110-120 = 130, so both end up nearly centred.
            visiblecal = 18;
            if (instructionitemroll == 1) visiblecal = 140;

            GUI.skin = ski1;
            GUI.Label(new Rect(161, 8 + 1, 200, 200), board);

            // The previous item is shown only from item 1 on. The next-item label reads index
            // roll+1, so carinstruction needs at least three entries.
            if ((instructionitemroll - 1) >= 0) GUI.Label(new Rect(carinstructionmov1, 78, 265, 49), carinstruction[Mathf.Abs(instructionitemroll) - 1]);

            GUI.skin = ski;
            GUI.Label(new Rect(visiblecal + carinstructionmov2 + instructionitemrollitem, 78, 265, 49), carinstruction[Mathf.Abs(instructionitemroll)]);

            GUI.skin = ski1;
            GUI.Label(new Rect(carinstructionmov3, 78, 265, 49), carinstruction[Mathf.Abs(instructionitemroll) + 1]);


            backtomainmenu();



            GUI.Label(new Rect(444 + (mainmenuarrow1 * 2), 68, 69, 64), hori_Leftarrow_main);
            GUI.Label(new Rect(6 - (mainmenuarrow * 2), 68, 69, 64), hori_Rightarrow_main);

            // Alpha ping-pongs between 0 and 1 each second. GUI.color stays changed for the rest
            // of this call, so the arrow labels below fade with it.
            Color arrowcolor = GUI.color;
            arrowcolor.a = Mathf.PingPong(Time.time, 1f);
            GUI.color = arrowcolor;

            GUI.skin = ski1;
            GUI.Label(new Rect(390, 57 - mainmenuarrow1 / 2, 83, 94 + mainmenuarrow1), hori_Leftarrow);
            GUI.Label(new Rect(35, 57 - mainmenuarrow / 2, 83, 94 + mainmenuarrow), hori_Rightarrow);
        }

        GUI.skin = button;

        // The Enter keys, the centre carousel button or the bottom-right Enter button open the
        // current item. These buttons exist even while the carousel is hidden.
        if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter) || GUI.Button(new Rect(161, 52, 157, 98), string.Empty) || GUI.Button(new Rect(Screen.width - 313, Screen.height - 60, 156, 75), string.Empty))
        {
            if (!returnkey)
            {
                returnkey = true;
                audio.Play();

                // Item 0 opens the level details and item 1 the keyboard controls; both hide the
                // carousel.
                if (instructionitemroll == 0)
                {
                    instructionmenudisplay = false;
                    instructionmenustate = "Leveldetails";
                }
                if (instructionitemroll == 1)
                {
                    instructionmenudisplay = false;
                    instructionmenustate = "Keyboardcontrols";
                }

            }

        }


        if (!Input.GetKeyDown("escape")) escapekey = false;
        if (Input.GetKeyDown("escape") || GUI.Button(new Rect(Screen.width - 165, Screen.height - 59, 163, 72), string.Empty))
        {
            if (!escapekey)
            {
                audio.Play();
                // Escape stays on the Instructions screen but clears the open panel and shows the
                // carousel again.
                MainMenuState = "Instructions";
                instructionmenustate = string.Empty;
                instructionmenudisplay = true;

            }


        }

        // An empty state matches no case, so nothing extra is drawn while the carousel is showing.
        switch (instructionmenustate)
        {
            case "Leveldetails":
                GUI.skin = button;
                GUI.Label(new Rect(Screen.width / 2 - 169, Screen.height / 2 - 184, 438, 451), Leveldetails);
                GUI.Label(new Rect(Screen.width - 160, Screen.height - 54, 390, 57), Esckey1);
                break;

            case "Keyboardcontrols":
                GUI.skin = button;
                GUI.Label(new Rect(Screen.width - 160, Screen.height - 54, 390, 57), Esckey1);
                GUI.skin = ski;
                GUI.Label(new Rect(Screen.width / 2 - 169, Screen.height / 2 - 184, 438, 351), keyboardcontrols);
                break;
        }
    }
}

/*
 * Draws two immediate-mode car menus, and each method runs once per GUI pass: a shop where the
 * player steps through four cars and buys or selects one, and a garage view of the same carousel
 * that marks unowned cars as locked and opens customization for owned ones. Both share the
 * selection index buycarmenuselectionitemroll, the carousel x positions buycarsbutton1–5, the
 * arrow bounce counters, and the key latches leftkey, rightkey, returnkey and escapekey. Moving
 * from one screen to the other therefore keeps the highlighted car. Purchases and choices are
 * stored in ProfilePrefs under keys built from a player name, MTGlobals.profilenumber and a
 * suffix. In each pass input is handled before anything is drawn.
 */
using UnityEngine;

public partial class GameMainMenu : MTBaseFeatures
{
    /// <summary>
    /// Shop screen. Each pass it handles the arrows and confirm input first. It then animates and
    /// draws the carousel and a details panel for cars[index], and always ends by calling
    /// backtomainmenu1.
    /// </summary>
    public virtual void buycars () { 
    											// w is the bounce given to an arrow counter on each
    											// step; that counter then falls by arrowdelay on
    											// every pass.
    											float w=15;
        GUI.skin = button;
        customizeanimation = true;
        // returnkey latches Enter and is cleared only on a pass where neither Enter key is down
        // this frame. GetKeyDown stays true for the whole frame, so without the latch a single
        // press could confirm on every GUI event in that frame.
        if (!Input.GetKeyDown("return") && !Input.GetKeyDown(KeyCode.KeypadEnter))
        {
            returnkey = false;
        }
        // The counters shrink until they drop below zero, truncated to int. For example, from 15
        // with arrowdelay 4 they go 11, 7, 3, -1 and then stop.
        if (mainmenuarrow >= 0)
        {
            mainmenuarrow = (int)(mainmenuarrow - arrowdelay);
        }
        if (mainmenuarrow1 >= 0)
        {
            mainmenuarrow1 = (int)(mainmenuarrow1 - arrowdelay);
        }
        // The left key (once per press, via leftkey) or the invisible button over the left arrow
        // steps back one car. At index 0 nothing happens, not even the sound.
        if (Input.GetKeyDown(KeyCode.LeftArrow) && !this.leftkey || GUI.Button(new Rect(0, 52, 98, 98), string.Empty))
        {
            if (this.buycarmenuselectionitemroll > 0)
            {
                base.audio.Play();
                this.buycarmenuselectionitemroll--;
                this.leftkey = true;
                this.mainmenuarrow = (int)w;
                this.customizeleft = true;
                this.customizeright = false;
                // The slots jump to start positions left of their targets 0/160/320/480 and slide
                // right below, so the cars appear to move in from the left.
                this.buycarsbutton2 = -145;
                this.buycarsbutton3 = 0;
                this.buycarsbutton4 = 135;
                this.buycarsbutton5 = 270;
            }
        }
        // leftkey is cleared on any pass where the left key was not pressed this frame, which
        // re-arms it for the next press.
        if (!Input.GetKeyDown(KeyCode.LeftArrow))
        {
            this.leftkey = false;
        }
        if (Input.GetKeyDown(KeyCode.RightArrow) && !this.rightkey || GUI.Button(new Rect(381, 52, 98, 98), string.Empty))
        {
            // The upper bound of 3 gives four selectable cars, indices 0 to 3.
            if (this.buycarmenuselectionitemroll < 3)
            {
                base.audio.Play();
                this.buycarmenuselectionitemroll++;
                this.rightkey = true;
                this.mainmenuarrow1 = (int)w;
                this.customizeleft = false;
                this.customizeright = true;
                // The slots start to the right of their targets so that they slide left below.
                this.buycarsbutton2 = 130;
                this.buycarsbutton3 = 260;
                this.buycarsbutton4 = 390;
                this.buycarsbutton5 = 520;
            }
        }
        if (!Input.GetKeyDown(KeyCode.RightArrow))
        {
            this.rightkey = false;
        }
        // The browsed car is written to "car" on every pass as index + 1 (1 to 4), so "car"
        // follows the carousel even without a confirm. The confirm branches and the
        // refused-purchase branch overwrite it afterwards.
        if (this.buycarmenuselectionitemroll == 0)
        {
            ProfilePrefs.SetInt("car", 1);
        }
        if (this.buycarmenuselectionitemroll == 1)
        {
            ProfilePrefs.SetInt("car", 2);
        }
        if (this.buycarmenuselectionitemroll == 2)
        {
            ProfilePrefs.SetInt("car", 3);
        }
        if (this.buycarmenuselectionitemroll == 3)
        {
            ProfilePrefs.SetInt("car", 4);
        }
        GUI.skin = button;
        int balance2;
        int balance3;
        int balance4;
        // Confirm can come from Enter, keypad Enter, the invisible button over the centre car, or
        // the buy button at the bottom right.
        if (Input.GetKeyDown("return") || Input.GetKeyDown(KeyCode.KeypadEnter) || GUI.Button(new Rect(161, 52, 157, 98), string.Empty) || GUI.Button(new Rect((float)(Screen.width - 368), (float)(Screen.height - 87), 218, 104), string.Empty))
        {
            if (!this.returnkey)
            {
                this.returnkey = true;
                base.audio.Play();
                // Car 1 needs no purchase: every confirm marks it owned and makes it the current
                // car.
                if (this.buycarmenuselectionitemroll == 0)
                {
                    ProfilePrefs.SetInt("car", 1);
                    // Ownership keys ("car1" to "car4") are prefixed with playersprofilename,
                    // while the balance and current-car keys use the string stored under
                    // "CurrentPlayerName".
                    ProfilePrefs.SetInt((this.playersprofilename + MTGlobals.profilenumber + "car1"), 1);
                    ProfilePrefs.SetInt(ProfilePrefs.GetString("CurrentPlayerName") + MTGlobals.profilenumber + "car", 1);
                }
                if (this.buycarmenuselectionitemroll == 1)
                {
                    // An unowned car is bought only when the balance is strictly greater than its
                    // price. With 8000 and a price of 5000, the balance becomes 3000 and "car2" is
                    // set to 1; with exactly 5000 the purchase is refused.
                    if (ProfilePrefs.GetInt(this.playersprofilename + MTGlobals.profilenumber + "car2") == 0)
                    {
                        if (ProfilePrefs.GetInt(ProfilePrefs.GetString("CurrentPlayerName") + MTGlobals.profilenumber + "Dollar") > this.cars_Price[Mathf.Abs(this.buycarmenuselectionitemroll)])
                        {
                            balance2 = ProfilePrefs.GetInt(ProfilePrefs.GetString("CurrentPlayerName") + MTGlobals.profilenumber + "Dollar") - this.cars_Price[Mathf.Abs(this.buycarmenuselectionitemroll)];
                            ProfilePrefs.SetInt(ProfilePrefs.GetString("CurrentPlayerName") + MTGlobals.profilenumber + "Dollar", balance2);
                            ProfilePrefs.SetInt(this.playersprofilename + MTGlobals.profilenumber + "car2", 1);
                            ProfilePrefs.SetInt(ProfilePrefs.GetString("CurrentPlayerName") + MTGlobals.profilenumber + "car", 2);
                            ProfilePrefs.SetInt("car", 2);
                        }
                        else
                        {
                            // When the purchase is refused, "car" goes back to cartemp and the
                            // screen returns through backtomainmenu2. cartemp is the car
                            // buyedcarmenu last opened for customization.
                            ProfilePrefs.SetInt("car", this.cartemp);
                            this.backtomainmenu2();
                        }
                    }
                    else
                    {
                        // A car already owned is simply reselected, with no charge.
                        ProfilePrefs.SetInt("car", 2);
                        ProfilePrefs.SetInt(ProfilePrefs.GetString("CurrentPlayerName") + MTGlobals.profilenumber + "car", 2);
                    }
                    // For index 1, backtomainmenu2 runs here and again after the index checks
                    // below.
                    this.backtomainmenu2();
                }
                if (this.buycarmenuselectionitemroll == 2)
                {
                    // Same purchase rule for the third car, with its ownership stored under
                    // "car3".
                    if (ProfilePrefs.GetInt(this.playersprofilename + MTGlobals.profilenumber + "car3") == 0)
                    {
                        if (ProfilePrefs.GetInt(ProfilePrefs.GetString("CurrentPlayerName") + MTGlobals.profilenumber + "Dollar") > this.cars_Price[Mathf.Abs(this.buycarmenuselectionitemroll)])
                        {
                            balance3 = ProfilePrefs.GetInt(ProfilePrefs.GetString("CurrentPlayerName") + MTGlobals.profilenumber + "Dollar") - this.cars_Price[Mathf.Abs(this.buycarmenuselectionitemroll)];
                            ProfilePrefs.SetInt(ProfilePrefs.GetString("CurrentPlayerName") + MTGlobals.profilenumber + "Dollar", balance3);
                            ProfilePrefs.SetInt(this.playersprofilename + MTGlobals.profilenumber + "car3", 1);
                            ProfilePrefs.SetInt(ProfilePrefs.GetString("CurrentPlayerName") + MTGlobals.profilenumber + "car", 3);
                            ProfilePrefs.SetInt("car", 3);
                        }
                        else
                        {
                            // Same refusal path as for the second car.
                            ProfilePrefs.SetInt("car", this.cartemp);
                            this.backtomainmenu2();
                        }
                    }
                    else
                    {
                        // The car is already owned, so it is reselected without a charge.
                        ProfilePrefs.SetInt("car", 3);
                        ProfilePrefs.SetInt(ProfilePrefs.GetString("CurrentPlayerName") + MTGlobals.profilenumber + "car", 3);
                    }
                }
                if (this.buycarmenuselectionitemroll == 3)
                {
                    // Same purchase rule for the fourth car, with its ownership under "car4".
                    if (ProfilePrefs.GetInt(this.playersprofilename + MTGlobals.profilenumber + "car4") == 0)
                    {
                        if (ProfilePrefs.GetInt(ProfilePrefs.GetString("CurrentPlayerName") + MTGlobals.profilenumber + "Dollar") > this.cars_Price[Mathf.Abs(this.buycarmenuselectionitemroll)])
                        {
                            balance4 = ProfilePrefs.GetInt(ProfilePrefs.GetString("CurrentPlayerName") + MTGlobals.profilenumber + "Dollar") - this.cars_Price[Mathf.Abs(this.buycarmenuselectionitemroll)];
                            ProfilePrefs.SetInt(ProfilePrefs.GetString("CurrentPlayerName") + MTGlobals.profilenumber + "Dollar", balance4);
                            ProfilePrefs.SetInt(this.playersprofilename + MTGlobals.profilenumber + "car4", 1);
                            ProfilePrefs.SetInt(ProfilePrefs.GetString("CurrentPlayerName") + MTGlobals.profilenumber + "car", 4);
                            ProfilePrefs.SetInt("car", 4);
                        }
                        else
                        {
                            ProfilePrefs.SetInt("car", this.cartemp);
                            this.backtomainmenu2();
                        }
                    }
                    else
                    {
                        // The car is already owned, so it is reselected without a charge.
                        ProfilePrefs.SetInt("car", 4);
                        ProfilePrefs.SetInt(ProfilePrefs.GetString("CurrentPlayerName") + MTGlobals.profilenumber + "car", 4);
                    }
                }
                // Every confirmed press ends here, whichever branch ran.
                this.backtomainmenu2();
            }
        }
        // The outer arrow glyphs shift outward by twice their bounce counter. Right after a step
        // right, mainmenuarrow1 is 15, so this glyph sits at 474 and drifts back to 444 as the
        // counter decays.
        GUI.Label(new Rect(444 + (float)this.mainmenuarrow1 * 2, 68, 69, 64), this.hori_Leftarrow_main);
        GUI.Label(new Rect((float)6 - (float)this.mainmenuarrow * 2, 68, 69, 64), this.hori_Rightarrow_main);
        // Each slot moves by timercal per pass until it passes its target, so it can overshoot.
        // With timercal 50, slot 3 goes 0, 50, 100, 150, 200 and stops at 200; each sum is
        // truncated to int.
        if (this.buycarsbutton2 <= 0 && this.customizeleft)
        {
            this.buycarsbutton2 = (int)(this.buycarsbutton2 + this.timercal);
        }
        if (this.buycarsbutton3 <= 160 && this.customizeleft)
        {
            this.buycarsbutton3 = (int)(this.buycarsbutton3 + this.timercal);
        }
        if (this.buycarsbutton4 <= 320 && this.customizeleft)
        {
            this.buycarsbutton4 = (int)(this.buycarsbutton4 + this.timercal);
        }
        if (this.buycarsbutton5 <= 480 && this.customizeleft)
        {
            this.buycarsbutton5 = (int)(this.buycarsbutton5 + this.timercal);
        }
        // Mirror of the left slide: after a right step the positions fall by timercal until they
        // drop below their targets.
        if (this.buycarsbutton2 >= 0 && this.customizeright)
        {
            this.buycarsbutton2 = (int)(this.buycarsbutton2 - this.timercal);
        }
        if (this.buycarsbutton3 >= 160 && this.customizeright)
        {
            this.buycarsbutton3 = (int)(this.buycarsbutton3 - this.timercal);
        }
        if (this.buycarsbutton4 >= 320 && this.customizeright)
        {
            this.buycarsbutton4 = (int)(this.buycarsbutton4 - this.timercal);
        }
        if (this.buycarsbutton5 >= 480 && this.customizeright)
        {
            this.buycarsbutton5 = (int)(this.buycarsbutton5 - this.timercal);
        }
        GUI.skin = this.ski1;
        // The previous car is drawn only when one exists. The next two cars (index + 1 and index +
        // 2) are always drawn, so cars must hold at least six entries when index 3 is shown.
        if (this.buycarmenuselectionitemroll - 1 >= 0)
        {
            GUI.Label(new Rect((float)this.buycarsbutton2, 78, 265, 40), this.cars[Mathf.Abs(this.buycarmenuselectionitemroll) - 1]);
        }
        // ski styles the centred, selected car; ski1 styles its neighbours.
        GUI.skin = this.ski;
        GUI.Label(new Rect((float)this.buycarsbutton3, 78, 265, 40), this.cars[Mathf.Abs(this.buycarmenuselectionitemroll)]);
        GUI.skin = this.ski1;
        GUI.Label(new Rect((float)this.buycarsbutton4, 78, 265, 40), this.cars[Mathf.Abs(this.buycarmenuselectionitemroll) + 1]);
        GUI.Label(new Rect((float)this.buycarsbutton5, 78, 265, 40), this.cars[Mathf.Abs(this.buycarmenuselectionitemroll) + 2]);
        // The details panel reads the same index from the parallel arrays cars, cars_Price and
        // cars_suspension.
        GUI.Label(new Rect(0, (float)(Screen.height - 500), 500, 500), this.carbackground);
        GUI.skin = this.ski3;
        GUI.Label(new Rect(-135, (float)(Screen.height - 275), 487, 265), "Car Details");
        GUI.skin = this.ski4;
        GUI.Label(new Rect(0, (float)(Screen.height - 117), 487, 265), "Car Name :  " + this.cars[Mathf.Abs(this.buycarmenuselectionitemroll)]);
        GUI.Label(new Rect(0, (float)(Screen.height - 87), 487, 265), "Price $ : " + this.cars_Price[Mathf.Abs(this.buycarmenuselectionitemroll)]);
        GUI.Label(new Rect(0, (float)(Screen.height - 57), 487, 265), "Suspension : " + this.cars_suspension[Mathf.Abs(this.buycarmenuselectionitemroll)]);
        GUI.skin = this.button;
        GUI.Label(new Rect((float)(Screen.width - 351), (float)(Screen.height - 73), 192, 241), this.buykey);
        GUI.Label(new Rect((float)(Screen.width - 160), (float)(Screen.height - 54), 390, 57), this.Esckey);
        // PingPong(Time.time, 1) raises alpha from 0 to 1 over one second and then lowers it, so
        // the board and arrows pulse with a two-second period. Nothing here restores alpha, so it
        // carries into backtomainmenu1 unless GUI.color is changed there.
        float x = Mathf.PingPong(Time.time, 1f);
        Color color = GUI.color;
        color.a = x;
        GUI.color = color;
        GUI.skin = this.ski1;
        GUI.Label(new Rect(192, 4, 200, 200), this.board);
        // The arrow height grows by mainmenuarrow and y rises by half of mainmenuarrow1 (integer
        // division). A counter of 15 gives height 109 and y 46.
        GUI.Label(new Rect(390, (float)(53 - this.mainmenuarrow1 / 2), 83, (float)(94 + this.mainmenuarrow)), this.hori_Leftarrow);
        GUI.Label(new Rect(35, (float)(53 - this.mainmenuarrow / 2), 83, (float)(94 + this.mainmenuarrow)), this.hori_Rightarrow);
        // Runs on every pass, after all drawing.
        this.backtomainmenu1();
    }

    /// <summary>
    /// Garage screen: the same carousel and arrow input as buycars, with three differences. Unowned
    /// cars get a lock image. Confirming an owned car switches MainMenuState to a customization
    /// state and records that car in cartemp. Escape returns to customization using cartemp.
    /// </summary>
    public virtual void buyedcarmenu () { 
    										// bs plays the same role as w in buycars.
    										float bs=15;
										GUI.skin = button;
        customizeanimation = true;
        if (!Input.GetKeyDown("return") && !Input.GetKeyDown(KeyCode.KeypadEnter))
        {
            returnkey = false;
        }
        
        if (mainmenuarrow >= 0)
        {
            mainmenuarrow = (int)(mainmenuarrow - arrowdelay);
        }
        if (mainmenuarrow1 >= 0)
        {
            mainmenuarrow1 = (int)(mainmenuarrow1 - arrowdelay);
        }
        if (Input.GetKeyDown(KeyCode.LeftArrow) && !this.leftkey || GUI.Button(new Rect(0, 52, 98, 98), string.Empty))
        {
            if (this.buycarmenuselectionitemroll > 0)
            {
                base.audio.Play();
                this.buycarmenuselectionitemroll--;
                this.leftkey = true;
                this.mainmenuarrow = (int)bs;
                this.customizeleft = true;
                this.customizeright = false;
                this.buycarsbutton2 = -145;
                this.buycarsbutton3 = 0;
                this.buycarsbutton4 = 135;
                this.buycarsbutton5 = 270;
                // This screen also moves a fifth slot, buycarsbutton1, which starts at -290 and
                // slides right past -160.
                this.buycarsbutton1 = -290;
            }
        }
        if (!Input.GetKeyDown(KeyCode.LeftArrow))
        {
            this.leftkey = false;
        }
        if (Input.GetKeyDown(KeyCode.RightArrow) && !this.rightkey || GUI.Button(new Rect(381, 52, 98, 98), string.Empty))
        {
            if (this.buycarmenuselectionitemroll < 3)
            {
                base.audio.Play();
                this.buycarmenuselectionitemroll++;
                this.rightkey = true;
                this.mainmenuarrow1 = (int)bs;
                this.customizeleft = false;
                this.customizeright = true;
                this.buycarsbutton2 = 130;
                this.buycarsbutton3 = 260;
                this.buycarsbutton4 = 390;
                // On a right step buycarsbutton1 starts at 0 and slides left past -160.
                this.buycarsbutton1 = 0;
                this.buycarsbutton5 = 520;
            }
        }
        if (!Input.GetKeyDown(KeyCode.RightArrow))
        {
            this.rightkey = false;
        }
        if (this.buycarmenuselectionitemroll == 0)
        {
            ProfilePrefs.SetInt("car", 1);
        }
        // "car" is still written for a locked car, so browsing alone changes it here as well.
        if (this.buycarmenuselectionitemroll == 1)
        {
            ProfilePrefs.SetInt("car", 2);
            // The lock image covers the centre only for cars not owned; the first car never shows
            // it.
            if (ProfilePrefs.GetInt(this.playersprofilename + MTGlobals.profilenumber + "car2") == 0)
            {
                GUI.Label(new Rect((float)220, (float)(96), 150, 150), this.lockimage);
            }
        }
        if (this.buycarmenuselectionitemroll == 2)
        {
            ProfilePrefs.SetInt("car", 3);
            if (ProfilePrefs.GetInt(this.playersprofilename + MTGlobals.profilenumber + "car3") == 0)
            {
                GUI.Label(new Rect((float)220, (float)(96), 150, 150), this.lockimage);
            }
        }
        if (this.buycarmenuselectionitemroll == 3)
        {
            ProfilePrefs.SetInt("car", 4);
            if (ProfilePrefs.GetInt(this.playersprofilename + MTGlobals.profilenumber + "car4") == 0)
            {
                GUI.Label(new Rect((float)220, (float)(96), 150, 150), this.lockimage);
            }
        }
        if (Input.GetKeyDown("return") || Input.GetKeyDown(KeyCode.KeypadEnter) || GUI.Button(new Rect(161, 52, 157, 98), string.Empty) || GUI.Button(new Rect((float)(Screen.width - 368), (float)(Screen.height - 87), 218, 104), string.Empty))
        {
            if (!this.returnkey)
            {
                this.returnkey = true;
                base.audio.Play();
                // The first car opens "customize" and owned cars 2 to 4 open "customize1".
                // Confirming a locked car only plays the sound and sets returnkey.
                if (this.buycarmenuselectionitemroll == 0)
                {
                    ProfilePrefs.SetInt("car", 1);
                    ProfilePrefs.SetInt((this.playersprofilename + MTGlobals.profilenumber + "car1"), 1);
                    ProfilePrefs.SetInt(ProfilePrefs.GetString("CurrentPlayerName") + MTGlobals.profilenumber + "car", 1);
                    this.MainMenuState = "customize";
                    // cartemp keeps the last car opened here; buycars restores it when a purchase
                    // is refused, and Escape below restores it too.
                    this.cartemp = 1;
                }
                // The ownership check is part of the condition, so confirming a locked car falls
                // through without changing state.
                if (this.buycarmenuselectionitemroll == 1 && ProfilePrefs.GetInt(this.playersprofilename + MTGlobals.profilenumber + "car2") != 0)
                {
                    ProfilePrefs.SetInt(ProfilePrefs.GetString("CurrentPlayerName") + MTGlobals.profilenumber + "car", 2);
                    ProfilePrefs.SetInt("car", 2);
                    this.MainMenuState = "customize1";
                    this.cartemp = 2;
                }
                if (this.buycarmenuselectionitemroll == 2 && ProfilePrefs.GetInt(this.playersprofilename + MTGlobals.profilenumber + "car3") != 0)
                {
                    ProfilePrefs.SetInt(ProfilePrefs.GetString("CurrentPlayerName") + MTGlobals.profilenumber + "car", 3);
                    ProfilePrefs.SetInt("car", 3);
                    this.MainMenuState = "customize1";
                    this.cartemp = 3;
                }
                if (this.buycarmenuselectionitemroll == 3 && ProfilePrefs.GetInt(this.playersprofilename + MTGlobals.profilenumber + "car4") != 0)
                {
                    ProfilePrefs.SetInt(ProfilePrefs.GetString("CurrentPlayerName") + MTGlobals.profilenumber + "car", 4);
                    ProfilePrefs.SetInt("car", 4);
                    this.MainMenuState = "customize1";
                    this.cartemp = 4;
                }
            }
        }

        GUI.skin = button;
        GUI.Label(new Rect(444 + (float)this.mainmenuarrow1 * 2, 68, 69, 64), this.hori_Leftarrow_main);
        GUI.Label(new Rect((float)6 - (float)this.mainmenuarrow * 2, 68, 69, 64), this.hori_Rightarrow_main);
        // This pulse applies only to the board and arrows drawn before alpha is reset.
        float x = Mathf.PingPong(Time.time, 1f);
        Color color = GUI.color;
        color.a = x;
        GUI.color = color;
        GUI.Label(new Rect(192, 68, 200, 200), this.board);
        GUI.Label(new Rect(390, (float)(57 - this.mainmenuarrow1 / 2), 83, (float)(94 + this.mainmenuarrow)), this.hori_Leftarrow);
        GUI.Label(new Rect(35, (float)(57 - this.mainmenuarrow / 2), 83, (float)(94 + this.mainmenuarrow)), this.hori_Rightarrow);
        // Full opacity is restored so the car names below are drawn solid.
        float alpha = 1f;
        Color color1 = GUI.color;
        color1.a = alpha;
        GUI.color = color1;
        // buycarsbutton1 uses the same overshoot rule as the other slots, with a target of -160.
        if (this.buycarsbutton1 <= -160 && this.customizeleft)
        {
            this.buycarsbutton1 = (int)(this.buycarsbutton1 + this.timercal);
        }
        if (this.buycarsbutton2 <= 0 && this.customizeleft)
        {
            this.buycarsbutton2 = (int)(this.buycarsbutton2 + this.timercal);
        }
        if (this.buycarsbutton3 <= 160 && this.customizeleft)
        {
            this.buycarsbutton3 = (int)(this.buycarsbutton3 + this.timercal);
        }
        if (this.buycarsbutton4 <= 320 && this.customizeleft)
        {
            this.buycarsbutton4 = (int)(this.buycarsbutton4 + this.timercal);
        }
        if (this.buycarsbutton5 <= 480 && this.customizeleft)
        {
            this.buycarsbutton5 = (int)(this.buycarsbutton5 + this.timercal);
        }
        if (this.buycarsbutton1 >= -160 && this.customizeright)
        {
            this.buycarsbutton1 = (int)(this.buycarsbutton1 - this.timercal);
        }
        if (this.buycarsbutton2 >= 0 && this.customizeright)
        {
            this.buycarsbutton2 = (int)(this.buycarsbutton2 - this.timercal);
        }
        if (this.buycarsbutton3 >= 160 && this.customizeright)
        {
            this.buycarsbutton3 = (int)(this.buycarsbutton3 - this.timercal);
        }
        if (this.buycarsbutton4 >= 320 && this.customizeright)
        {
            this.buycarsbutton4 = (int)(this.buycarsbutton4 - this.timercal);
        }
        if (this.buycarsbutton5 >= 480 && this.customizeright)
        {
            this.buycarsbutton5 = (int)(this.buycarsbutton5 - this.timercal);
        }
        GUI.skin = this.ski1;
        // Same bounds rule as in buycars: there is no previous car at index 0, and index + 2 must
        // exist in cars.
        if (this.buycarmenuselectionitemroll - 1 >= 0)
        {
            GUI.Label(new Rect((float)this.buycarsbutton2, 78, 265, 40), this.cars[Mathf.Abs(this.buycarmenuselectionitemroll) - 1]);
        }
        GUI.skin = this.ski;
        GUI.Label(new Rect((float)this.buycarsbutton3, 78, 265, 40), this.cars[Mathf.Abs(this.buycarmenuselectionitemroll)]);
        GUI.skin = this.ski1;
        GUI.Label(new Rect((float)this.buycarsbutton4, 78, 265, 40), this.cars[Mathf.Abs(this.buycarmenuselectionitemroll) + 1]);
        GUI.Label(new Rect((float)this.buycarsbutton5, 78, 265, 40), this.cars[Mathf.Abs(this.buycarmenuselectionitemroll) + 2]);
        GUI.skin = button;
        this.escandenterkey(true,true);
        // Escape or the button at the bottom right goes back, latched by escapekey so one press
        // acts once per frame.
        if (Input.GetKeyDown("escape") || GUI.Button(new Rect((float)(Screen.width - 165), (float)(Screen.height - 59), 163, 72), string.Empty))
        {
            if (!this.escapekey)
            {
                this.escapekey = true;
                // cartemp decides where to return: 2 or more goes to "customize1", 1 or less to
                // "customize". Both branches write cartemp to "car" after the browse-time write
                // above, so cartemp is the value left for this pass.
                if (this.cartemp >= 2)
                {
                    ProfilePrefs.SetInt("car", this.cartemp);
                    this.MainMenuState = "customize1";
                }
                if (this.cartemp <= 1)
                {
                    ProfilePrefs.SetInt("car", this.cartemp);
                    this.MainMenuState = "customize";
                }
            }
        }
        // escapekey is cleared on any pass where Escape was not pressed this frame.
        if (!Input.GetKeyDown("escape"))
        {
            this.escapekey = false;
        }
    }
}

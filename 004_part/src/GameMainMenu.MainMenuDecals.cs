/*
 * Draws the main menu and the car-customization pickers with Unity's immediate-mode GUI, one pass
 * per call, reading keys and on-screen buttons and drawing the result in the same pass. The
 * vertical pickers all work the same way: a roll counter runs from 0 down to a negative limit, and
 * Abs(roll) indexes a string array, so the rows shown are roll-1, roll and roll+1. Every screen
 * shares the startbutton2–4 slide positions, the mainmenuarrow/mainmenuarrow1 pulse counters and
 * the upkey/downkey/returnkey/escapekey latches. Confirming either changes MainMenuState or calls
 * backtovinylsmenu/backtocustomizemenu. Each picker also writes its current value to an MTGlobals
 * field on every pass.
 */
using UnityEngine;

public partial class GameMainMenu : MTBaseFeatures {

	/// <summary>
	/// Main menu screen with eight entries, from roll 0 (top) down to roll -7. Enter, or a click on
	/// one of the two confirm buttons, turns the current roll into a MainMenuState value.
	/// </summary>
	public virtual void  MainMenu (){
		
		// Start value of the arrow pulse. After a press, mainmenuarrow is 15, so the up-arrow
		// image is drawn 30 px above its rest position (50 - 15*2 = 20) and eases back as the
		// counter falls.
		float updownarrowdis = 15f;
		
		GUI.skin = this.button;
		
		// These run on every pass, so the buy-car and level lists always open at their first item.
		// cartemp and tempcartexture hold the stored profile values from the moment this menu is
		// shown.
		buycarmenuselectionitemroll =0;
		levelselectionroll = 0;
		cartemp = ProfilePrefs.GetInt("car");
	    tempcartexture   =  ProfilePrefs.GetInt("car4_main");
		
		customizeanimation = false;
		
		// GUI calls run inside OnGUI, which can run several times per frame, while GetKeyDown
		// stays true for the whole frame. The upkey latch keeps one key press to a single step.
		// When the key fires, short-circuit evaluation skips the GUI.Button call, so that button
		// is not drawn on that pass.
		if((Input.GetKeyDown(KeyCode.UpArrow) && (!upkey)) || GUI.Button(new Rect(161,58,157,98),""))
		{
			// Roll 0 is the top entry, and moving up brings roll toward 0. At the top the press is
			// ignored, with no sound and no animation.
			if(mainmenuselectionitemroll<0)
			{
				this.audio.Play();
				mainmenuselectionitem = mainmenuselectionitem - 40;
		        mainmenuselectionitemroll++;
				upkey = true;
				mainmenuarrow =(int) updownarrowdis;
				
				// The rows are set 40–45 px above their rest positions (150/190/235), and the
				// block below slides them down into place.
				startbutton2 = 110;
			    startbutton3 = 150;
			    startbutton4 = 190;
				
				startbuttonup =true;
				startbuttondown = false;
			}
		
		}
		// The latch clears on the first pass where the key is not down, so the next press is
		// accepted.
		if(!Input.GetKeyDown(KeyCode.UpArrow))
					     	upkey = false;
		if((Input.GetKeyDown(KeyCode.DownArrow) && (!downkey)) || GUI.Button(new Rect(161,263,157,98),""))
		{
			// The lower bound of -7 allows eight entries (rolls 0 to -7). The next-row label reads
			// startmenu[Abs(roll)+1], so startmenu is indexed up to 8.
			if(mainmenuselectionitemroll >-7)
			{
				this.audio.Play();
				mainmenuselectionitem = mainmenuselectionitem +40;
			    mainmenuselectionitemroll--;
				downkey = true;
				mainmenuarrow1 =(int) updownarrowdis;
				
				// The rows are set below their rest positions, so the block below slides them up
				// into place.
				startbutton2 = 190;
			    startbutton3 = 235;
			    startbutton4 = 275;
				
				startbuttonup = false;
				startbuttondown = true;
			}
		}
	
		if(!Input.GetKeyDown(KeyCode.DownArrow))
			     	downkey = false;
		
		// The pulse counter falls by arrowdelay on each pass and stops once it drops below zero.
		// With arrowdelay 3 it runs 15, 12, …, 0, -3.
		if(mainmenuarrow>=0)
			mainmenuarrow = (int)(mainmenuarrow - arrowdelay);
		
		if(mainmenuarrow1>=0)
			mainmenuarrow1 = (int)(mainmenuarrow1 - arrowdelay);
		
		// Slide animation: each row moves by timercal per pass toward its rest position and stops
		// once it first passes that position. For example, startbutton2 climbs from 110 until it
		// exceeds 150. The (int) cast truncates any fractional step.
		if(startbutton2 <=150 && startbuttonup)
	    	startbutton2 = (int) (startbutton2 +timercal);
		
		if(startbutton3 <=190 && startbuttonup)
	    	startbutton3 = (int) (startbutton3 +timercal);
		
		if(startbutton4 <=235 && startbuttonup)
	    	startbutton4 = (int) (startbutton4 +timercal);
	
		if(startbutton2 >=150 && startbuttondown)
	    	startbutton2 =(int) (startbutton2 -  timercal);
		
		if(startbutton3 >=190 && startbuttondown)
	    	startbutton3 = (int) (startbutton3 -  timercal);
		
		if(startbutton4 >=235 && startbuttondown)
	    	startbutton4 = (int)(startbutton4 -  timercal);
		
		GUI.skin = this.ListSkin;
		
		// The previous row is drawn only when Abs(roll) is at least 1, so nothing is drawn above
		// the first entry. The highlighted current row uses HighlightSkin, and the next row uses
		// ListSkin.
		if((Mathf.Abs(this.mainmenuselectionitemroll)-1) >=0)
			GUI.Label(new Rect(110,startbutton2,265,40),this.startmenu[Mathf.Abs(this.mainmenuselectionitemroll)-1]);
		
		GUI.skin = this.HighlightSkin;
		
        GUI.Label(new Rect(110,startbutton3,265,40),this.startmenu[Mathf.Abs(this.mainmenuselectionitemroll)]);
		
		GUI.skin = this.ListSkin;
		
        GUI.Label(new Rect(110,startbutton4,265,40),this.startmenu[Mathf.Abs(this.mainmenuselectionitemroll)+1]);
		
		GUI.skin = this.button;
		// The centre button and the bottom-right button both act as Enter.
		if(Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter) || GUI.Button(new Rect(161,158,157,98),"") || GUI.Button(new Rect(Screen.width-225,Screen.height-99,223,115),""))
		{
			
		// returnkey keeps one Enter press from confirming on more than one pass in a frame. It is
		// cleared below once Enter is no longer down.
		if(!returnkey)
		{
			
			this.audio.Play();
			
			returnkey = true;
			
			// Roll-to-screen mapping: 0 level selection, -1 buy car, -2 customize, -3 setup, -4
			// instructions, -5 credits, -6 player profile, -7 quit.
			if(mainmenuselectionitemroll ==0)
				MainMenuState = ("levelselection");
			
			if(mainmenuselectionitemroll ==-1)
				MainMenuState = ("buycarmenu");
			
			if(mainmenuselectionitemroll ==-2)
			{
				// A stored car value of 2 or more leads to the "customize1" screen, and any lower
				// value leads to "customize".
				if(ProfilePrefs.GetInt("car") >=2)
					MainMenuState = ("customize1");
				else
					MainMenuState = ("customize");
			}
			
			if(mainmenuselectionitemroll ==-3)
				MainMenuState = ("setup");
			
			if(mainmenuselectionitemroll ==-4)
				MainMenuState = ("Instructions");
			
			if(mainmenuselectionitemroll ==-5)
				MainMenuState = ("credites");
			
			if(mainmenuselectionitemroll ==-6)
			{
				// The profile entry clears the state string and raises the playerprofilemenu flag
				// instead of naming a screen.
				MainMenuState = string.Empty;
				playerprofilemenu = true;
			}
			
			if(mainmenuselectionitemroll ==-7)
			{
				Application.Quit();
			}
		}

		}
		
		if(!Input.GetKeyDown(KeyCode.Return) && !Input.GetKeyDown(KeyCode.KeypadEnter))
						     	returnkey = false;
		
		// The arrow images move with the pulse: up is shifted up by 2*mainmenuarrow, and down is
		// shifted down by 2*mainmenuarrow1.
		GUI.Label(new Rect(210,50-mainmenuarrow*2,69,64),this.backgroundimage3);
		
		GUI.Label(new Rect(210,311+mainmenuarrow1*2,69,64),this.backgroundimage6);
		
		//***************************** Custom color *************************
		Color orgcolor = GUI.color;
		
		// PingPong gives an alpha that climbs from 0 to 1 over one second and falls back over the
		// next, so the board and arrows drawn after it blink on a two-second cycle.
		float fadingscale = Mathf.PingPong(Time.time,1.0f);
		
		orgcolor.a = fadingscale;
		
		GUI.color = orgcolor;
		
		GUI.skin = this.ListSkin;
		
		GUI.Label(new Rect(140,113,200,200),this.board);
		
		
		// The pulse also stretches each arrow: the height grows by the counter and the top moves
		// up by half of it (integer division). At 15, y = 83 - 7 = 76 and the height is 109.
		GUI.Label(new Rect(198,83-mainmenuarrow/2,83,(94+mainmenuarrow)),this.ver_uparrow);
		
		GUI.Label(new Rect(198,255-mainmenuarrow1/2,83,(94+mainmenuarrow1)),this.ver_downarrow);
		
		
	}
	
	/// <summary>
	/// Stripe picker for rolls 0 to -7. It reads carstripes up to index 8 and writes the derived
	/// stripe value to MTGlobals.uni_carStrips.
	/// </summary>
	public virtual void  customizecarstripes (){
		
		float updownarrowdis = 15f;
		
		GUI.skin = this.button;
		
		// Here the latches are cleared before the key checks, whereas MainMenu clears them after.
		// Either way a new press is accepted only after a pass without the key down.
		if(!Input.GetKeyDown(KeyCode.Escape))
						     	escapekey = false;
		if(!Input.GetKeyDown(KeyCode.Return) && !Input.GetKeyDown(KeyCode.KeypadEnter))
						     	returnkey = false;
		if(Input.GetKeyDown(KeyCode.UpArrow) && (!upkey) || GUI.Button(new Rect(161,58,157,98),""))
		{
			if(Stripemenuselectionitemroll<0)
			{
				this.audio.Play();
				Stripemenuselectionitem = Stripemenuselectionitem - 40;
		        Stripemenuselectionitemroll++;
				upkey = true;
				mainmenuarrow =(int) updownarrowdis;
				
				startbutton2 = 110;
			    startbutton3 = 150;
			    startbutton4 = 190;
				
				startbuttonup =true;
				startbuttondown = false;
			}
		
		}
		if(!Input.GetKeyDown(KeyCode.UpArrow))
					     	upkey = false;
		if(Input.GetKeyDown(KeyCode.DownArrow) && (!downkey) || GUI.Button(new Rect(161,263,157,98),""))
		{
			// Down stops at roll -7, the same limit as the main menu.
			if(Stripemenuselectionitemroll >-7)
			{
				this.audio.Play();
				Stripemenuselectionitem = Stripemenuselectionitem +40;
			    Stripemenuselectionitemroll--;
				downkey = true;
				mainmenuarrow1 =(int)updownarrowdis;
				
				startbutton2 = 190;
			    startbutton3 = 235;
			    startbutton4 = 275;
				
				startbuttonup = false;
				startbuttondown = true;
			}
		}
			
		if(!Input.GetKeyDown(KeyCode.DownArrow))
			     	downkey = false;
		
		if(mainmenuarrow>=0)
			mainmenuarrow = (int)(mainmenuarrow - arrowdelay);
		if(mainmenuarrow1>=0)
			mainmenuarrow1 = (int)(mainmenuarrow1 - arrowdelay);
		
		//*********************** bigger items ***************************
		
		GUI.Label(new Rect(210,50-mainmenuarrow*2,69,64),this.backgroundimage3);
		
		GUI.Label(new Rect(210,311+mainmenuarrow1*2,69,64),this.backgroundimage6);
		
		Color orgcolor = GUI.color;
		
		
		
		float fadingscale = Mathf.PingPong(Time.time,1.0f);
		
		orgcolor.a = fadingscale;
		
		GUI.color = orgcolor;
		//******************** panel for the items background *******
		
		GUI.Label(new Rect(140,179,200,200),this.board);
		
		GUI.Label(new Rect(198,83-mainmenuarrow/2,83,(94+mainmenuarrow)),this.ver_uparrow);
		
		GUI.Label(new Rect(198,255-mainmenuarrow1/2,83,(94+mainmenuarrow1)),this.ver_downarrow);
		
		// Alpha is set back to 1, so the item labels drawn below are not faded with the board.
		orgcolor.a = 1;
		
		GUI.color = orgcolor;
		
		if(startbutton2 <=150 && startbuttonup)
	    	startbutton2 = (int) (startbutton2 +timercal);
		
		if(startbutton3 <=190 && startbuttonup)
	    	startbutton3 = (int) (startbutton3 +timercal);
		
		if(startbutton4 <=235 && startbuttonup)
	    	startbutton4 = (int) (startbutton4 +timercal);
	
		if(startbutton2 >=150 && startbuttondown)
	    	startbutton2=(int) (startbutton2 -  timercal);
		
		if(startbutton3 >=190 && startbuttondown)
	    	startbutton3=(int) (startbutton3 -  timercal);
		
		if(startbutton4 >=235 && startbuttondown)
	    	startbutton4= (int)(startbutton4 -  timercal);
		
		GUI.skin = this.ListSkin;
		//startbutton2, startbutton3 and Startbutton4 are the start boxes height values
		
		//*********** no need of wraping ***********
		
		if((Mathf.Abs((this.Stripemenuselectionitemroll))-1) >=0)
			GUI.Label(new Rect(110,startbutton2,265,40),this.carstripes[Mathf.Abs(this.Stripemenuselectionitemroll)-1]);
		
		GUI.skin = this.HighlightSkin;
		
        GUI.Label(new Rect(110,startbutton3,265,40),this.carstripes[Mathf.Abs(this.Stripemenuselectionitemroll)]);
		
		GUI.skin = this.ListSkin;
        GUI.Label(new Rect(110,startbutton4,265,40),this.carstripes[Mathf.Abs(this.Stripemenuselectionitemroll)+1]);
		
		GUI.skin = this.button;
		
		// The stored value is 0 for the first item, else Abs(roll)+129, giving 130 to 136 for
		// rolls -1 to -7. It is written to uni_carStrips on every pass, so the global follows the
		// highlight before any confirm.
		if(Mathf.Abs(this.Stripemenuselectionitemroll)>= 1)
			selectionstripe = (Mathf.Abs(this.Stripemenuselectionitemroll)+129);
		
		if(Mathf.Abs(this.Stripemenuselectionitemroll)==0)
			selectionstripe = Mathf.Abs(this.Stripemenuselectionitemroll);
		
		MTGlobals.uni_carStrips =  selectionstripe;
		
		// Confirming leaves uni_carStrips at the value already written this pass and returns to
		// the vinyls menu.
		if(Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter) || GUI.Button(new Rect(161,158,157,98),"") || GUI.Button(new Rect(Screen.width-368,Screen.height-87,218,104),""))
		{
			
			if(!returnkey)
			{
				
				this.audio.Play();
		
				this.backtovinylsmenu();
		
				returnkey = true;
			
			
			}
			
		
		
		}
		
		// Escape, or the small bottom-right button, cancels the choice.
		if(Input.GetKeyDown(KeyCode.Escape) || GUI.Button(new Rect(Screen.width-165,Screen.height-59,163,72),""))
		{
			if(!escapekey)
			{
				this.audio.Play();
		
				// Escape resets uni_carStrips to 0 before leaving, dropping the value written while
				// browsing.
				MTGlobals.uni_carStrips =  0;
		
				escapekey = true;
		
				backtovinylsmenu();
			}
		
		}
		
	}
	
	//************ National flags for the cars ***************
	
	public virtual void customizecarnationalflags (){
		
		// National-flag picker with 21 items (rolls 0 to -20). It reads carnationalflags up to
		// index 21.
		float updownarrowdis = 15f;
		
		GUI.skin = this.button;
		
		if(!Input.GetKeyDown(KeyCode.Escape))
						     	escapekey = false;
		if(!Input.GetKeyDown(KeyCode.Return) && !Input.GetKeyDown(KeyCode.KeypadEnter))
						     	returnkey = false;
		if(Input.GetKeyDown(KeyCode.UpArrow) && (!upkey) || GUI.Button(new Rect(161,58,157,98),""))
		{
			if(nationalflagselectionitemroll<0)
			{
				this.audio.Play();
				nationalflagselectionitem = nationalflagselectionitem - 40;
		        nationalflagselectionitemroll++;
				upkey = true;
				mainmenuarrow =(int) updownarrowdis;
				
				startbutton2 = 110;
			    startbutton3 = 150;
			    startbutton4 = 190;
				
				startbuttonup =true;
				startbuttondown = false;
			}
		
		}
		if(!Input.GetKeyDown(KeyCode.UpArrow))
					     	upkey = false;
		if(Input.GetKeyDown(KeyCode.DownArrow) && (!downkey) || GUI.Button(new Rect(161,263,157,98),""))
		{
			// The lower limit here is -20, which is longer than the other pickers.
			if(nationalflagselectionitemroll >-20)
			{
				nationalflagselectionitem = nationalflagselectionitem +40;
			    nationalflagselectionitemroll--;
				this.audio.Play();
				downkey = true;
				mainmenuarrow1 =(int)updownarrowdis;
				
				startbutton2 = 190;
			    startbutton3 = 235;
			    startbutton4 = 275;
				
				startbuttonup = false;
				startbuttondown = true;
			}
		}
	
		if(!Input.GetKeyDown(KeyCode.DownArrow))
			     	downkey = false;
		
		if(mainmenuarrow>=0)
			mainmenuarrow = (int)(mainmenuarrow - arrowdelay);
		
		if(mainmenuarrow1>=0)
			mainmenuarrow1 = (int)(mainmenuarrow1 - arrowdelay);
		
		GUI.Label(new Rect(210,50-mainmenuarrow*2,69,64),this.backgroundimage3);
		
		GUI.Label(new Rect(210,311+mainmenuarrow1*2,69,64),this.backgroundimage6);
		
		//***************************** Custom color *************************
		Color orgcolor = GUI.color;
		
		float fadingscale = Mathf.PingPong(Time.time,1.0f);
		
		orgcolor.a = fadingscale;
		
		GUI.color = orgcolor;
		
		GUI.Label(new Rect(140,179,200,200),this.board);
		
		GUI.Label(new Rect(198,83-mainmenuarrow/2,83,(94+mainmenuarrow)),this.ver_uparrow);
		
		GUI.Label(new Rect(198,255-mainmenuarrow1/2,83,(94+mainmenuarrow1)),this.ver_downarrow);
		
		orgcolor.a = 1;
		
		GUI.color = orgcolor;
		
		if(startbutton2 <=150 && startbuttonup)
	    	startbutton2 = (int) (startbutton2 +timercal);
		
		if(startbutton3 <=190 && startbuttonup)
	    	startbutton3 = (int) (startbutton3 +timercal);
		
		if(startbutton4 <=235 && startbuttonup)
	    	startbutton4 = (int) (startbutton4 +timercal);
	
		if(startbutton2 >=150 && startbuttondown)
	    	startbutton2 = (int) (startbutton2 -  timercal);
		
		if(startbutton3 >=190 && startbuttondown)
	    	startbutton3 = (int) (startbutton3 -  timercal);
		
		if(startbutton4 >=235 && startbuttondown)
	    	startbutton4 = (int) (startbutton4 -  timercal);
		
		GUI.skin = this.ListSkin;
		
		if((Mathf.Abs((this.nationalflagselectionitemroll))-1) >=0)
			GUI.Label(new Rect(110,startbutton2,265,40),this.carnationalflags[Mathf.Abs(this.nationalflagselectionitemroll)-1]);
		
		GUI.skin = this.HighlightSkin;
		
        GUI.Label(new Rect(110,startbutton3,265,40),this.carnationalflags[Mathf.Abs(this.nationalflagselectionitemroll)]);
		
		GUI.skin = this.ListSkin;
        GUI.Label(new Rect(110,startbutton4,265,40),this.carnationalflags[Mathf.Abs(this.nationalflagselectionitemroll)+1]);
		
		GUI.skin = this.button;
		
		
		
		// The first item stores 0, and later items store Abs(roll)+99. Rolls -1 to -20 give 100 to
		// 119, which sits below the flame values (120–129) and the stripe values (130–136).
		if(Mathf.Abs(this.nationalflagselectionitemroll)>= 1)
			selectionnationalflag = (Mathf.Abs(this.nationalflagselectionitemroll)+99);
		
		if(Mathf.Abs(this.nationalflagselectionitemroll)==0)
			selectionnationalflag = Mathf.Abs(this.nationalflagselectionitemroll);
		
		// The value is written on every pass, so the global follows the highlighted item before
		// any confirm.
		MTGlobals.uni_carnationalflag =  selectionnationalflag;
		
		if(Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter) || GUI.Button(new Rect(161,158,157,98),"") || GUI.Button(new Rect(Screen.width-368,Screen.height-87,218,104),""))
		{
			if(!returnkey)
			{	
				this.audio.Play();
			
				returnkey = true;
		
				this.backtovinylsmenu();
			}
		}
		if(Input.GetKeyDown(KeyCode.Escape) || GUI.Button(new Rect(Screen.width-165,Screen.height-59,163,72),""))
		{
			if(!escapekey)
			{
				this.audio.Play();
			
				// On cancel the flag value goes back to 0, the same value as the first item.
				MTGlobals.uni_carnationalflag = 0;
		
				escapekey = true;
				backtovinylsmenu();
			}
		
		}
		
		
	}
	//********** Car customization numbers ******
	
	public virtual void customizecarnumbers (){
		
		// Car number picker driven by the left and right keys. carnumbers runs from -1 (shown as
		// "None") to 99 and is copied to MTGlobals.uni_numbers on every pass.
		float updownarrowdis = 15f;
		
		GUI.skin = this.button;
	
		// Holds the text form of carnumbers. It is set below before it is drawn.
		string number  = null;

		GUI.Label(new Rect(50,52,265,50),"Car Number :");
		
		// The arrow images move apart with the pulse: one shifts right by 2*mainmenuarrow1 from x
		// 353, and the other shifts left by 2*mainmenuarrow from x 218.
		GUI.Label(new Rect((353)+mainmenuarrow1*2,40,55,55),this.hori_Leftarrow_main);
		
		GUI.Label(new Rect((218)-mainmenuarrow*2,40,55,55),this.hori_Rightarrow_main);
		
		//***************************** Custom color *************************
		Color orgcolor = GUI.color;
		
		
		
		float fadingscale = Mathf.PingPong(Time.time,1.0f);
		
		orgcolor.a = fadingscale;
		
		GUI.color = orgcolor;
		
		// Here the faded arrows are drawn before the key handling, so a press starts its pulse on
		// the next pass.
		GUI.Label(new Rect(316,34-mainmenuarrow1/2,99,69+mainmenuarrow1),this.hori_Leftarrow);
		
		GUI.Label(new Rect(241,34-mainmenuarrow/2,99,69+mainmenuarrow),this.hori_Rightarrow);
		
		orgcolor.a = 1;
		
		GUI.color = orgcolor;
		
		
		if(!Input.GetKeyDown(KeyCode.RightArrow))
					     	rightkey = false;
		if(!Input.GetKeyDown(KeyCode.LeftArrow))
					     	leftkey = false;
		
		// && binds tighter than ||, so the roll > 0 guard applies only to the on-screen button,
		// while the key path steps whenever its latch is clear. carnumbers is clamped below either
		// way.
		if(Input.GetKeyDown(KeyCode.LeftArrow) && (!leftkey) || GUI.Button(new Rect(210,38,74,55),"") && this.numbermenuselectionitemroll>0)
		{
			this.numbermenuselectionitemroll--;
			this.audio.Play();
			leftkey = true;
		
			mainmenuarrow =(int) updownarrowdis;
			
			carnumbers--;
		
			// Clamped at -1, the "None" value, so repeated left presses stay there.
			if(carnumbers <-1)
				carnumbers = -1;
		}
	
		// The nested if limits numbermenuselectionitemroll to 100. carnumbers is clamped to 99 on
		// its own.
		if(Input.GetKeyDown(KeyCode.RightArrow) && (!rightkey) || GUI.Button(new Rect(328,40,74,55),""))
			if(this.numbermenuselectionitemroll <100)
			{
				this.audio.Play();
			this.numbermenuselectionitemroll++;
			rightkey = true;
			
			carnumbers++;
			
			if(carnumbers >99)
				carnumbers = 99;
			
			mainmenuarrow1 =(int) updownarrowdis;
		}
		
		if(mainmenuarrow>=0)
			mainmenuarrow = (int)(mainmenuarrow - arrowdelay);
		
		if(mainmenuarrow1>=0)
			mainmenuarrow1 = (int)(mainmenuarrow1 - arrowdelay);
		
		// Formatting: -1 becomes "None", 0 to 9 get a leading zero (7 becomes "07"), and 10 to 99
		// are shown as they are.
		if(carnumbers <10 && carnumbers != -1 )
			number = ("0" + carnumbers);
		else 
			if(carnumbers ==-1 )
			   number =  "None";
		else
			number = "" + carnumbers;
		
		GUI.Label(new Rect(294,53,74,55),(number));
		
		MTGlobals.uni_numbers =  this.carnumbers;
		
		// Confirm returns to the customize menu, not the vinyls menu. No sound is played here, and
		// unlike the other pickers there is no centre confirm button.
		if(	Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter) || GUI.Button(new Rect(Screen.width-368,Screen.height-87,218,104),""))
		{
			if(!this.returnkey)
			{
				this.backtocustomizemenu();
				this.returnkey = true;
			}
		}
		
		if(Input.GetKeyDown(KeyCode.Escape) || GUI.Button(new Rect(Screen.width-165,Screen.height-59,163,72),""))
		{
			if(!escapekey)
			{
				escapekey = true;
		
				// Cancel sets the number to -1, the "None" value, before leaving.
				MTGlobals.uni_numbers = -1;
		
				backtocustomizemenu();
			}
		}
		
		// In this method the latches are cleared at the end of the pass, after the confirm and
		// cancel checks.
		if(!Input.GetKeyDown(KeyCode.Escape))
					     escapekey = false;
		
		if(!Input.GetKeyDown(KeyCode.Return) && !Input.GetKeyDown(KeyCode.KeypadEnter))
						     returnkey = false;
		
	}
	
	//**************** Car customization flames *********
	
	public virtual void  customizecarflames (){
		
		// Flame picker with eleven items (rolls 0 to -10). It reads carflames up to index 11 and
		// writes the derived value to MTGlobals.uni_flames.
		float updownarrowdis = 15f;
		
		GUI.skin = this.button;
		
		
		
		if(!Input.GetKeyDown(KeyCode.Escape))
						     	escapekey = false;
		if(!Input.GetKeyDown(KeyCode.Return) && !Input.GetKeyDown(KeyCode.KeypadEnter))
						     	returnkey = false;
		if(Input.GetKeyDown(KeyCode.UpArrow) && (!upkey) || GUI.Button(new Rect(161,58,157,98),""))
		{
			if(flamemenuselectionitemroll<0)
			{
				this.audio.Play();
				flamemenuselectionitem = flamemenuselectionitem - 40;
		        flamemenuselectionitemroll++;
				upkey = true;
				mainmenuarrow =(int) updownarrowdis;
				
				startbutton2 = 110;
			    startbutton3 = 150;
			    startbutton4 = 190;
				
				startbuttonup =true;
				startbuttondown = false;
			}
		
		}
		if(!Input.GetKeyDown(KeyCode.UpArrow))
					     	upkey = false;
		if(Input.GetKeyDown(KeyCode.DownArrow) && (!downkey) || GUI.Button(new Rect(161,263,157,98),""))
		{
			// Down stops at roll -10.
			if(flamemenuselectionitemroll >-10)
			{
				flamemenuselectionitem = flamemenuselectionitem +40;
			    flamemenuselectionitemroll--;
				this.audio.Play();
				downkey = true;
				mainmenuarrow1 =(int) updownarrowdis;
				
				startbutton2 = 190;
			    startbutton3 = 235;
			    startbutton4 = 275;
				
				startbuttonup = false;
				startbuttondown = true;
			}
		}
	
		if(!Input.GetKeyDown(KeyCode.DownArrow))
			     	downkey = false;
		
		if(mainmenuarrow>=0)
			mainmenuarrow = (int)(mainmenuarrow - arrowdelay);
		
		if(mainmenuarrow1>=0)
			mainmenuarrow1 = (int)(mainmenuarrow1 - arrowdelay);
		
		GUI.Label(new Rect(210,50-mainmenuarrow*2,69,64),this.backgroundimage3);
		
		GUI.Label(new Rect(210,311+mainmenuarrow1*2,69,64),this.backgroundimage6);
		
		//***************************** Custom color *************************
		Color orgcolor = GUI.color;
		
		float fadingscale = Mathf.PingPong(Time.time,1.0f);
		
		orgcolor.a = fadingscale;
		
		GUI.color = orgcolor;
		
		GUI.Label(new Rect(140,179,200,200),this.board);
		
		GUI.Label(new Rect(198,83-mainmenuarrow/2,83,(94+mainmenuarrow)),this.ver_uparrow);
		
		GUI.Label(new Rect(198,255-mainmenuarrow1/2,83,(94+mainmenuarrow1)),this.ver_downarrow);
		
		orgcolor.a = 1;
		
		GUI.color = orgcolor;
		
		if(startbutton2 <=150 && startbuttonup)
	    	startbutton2 = (int) (startbutton2 +timercal);
		
		if(startbutton3 <=190 && startbuttonup)
	    	startbutton3 = (int) (startbutton3 +timercal);
		
		if(startbutton4 <=235 && startbuttonup)
	    	startbutton4 = (int) (startbutton4 +timercal);
	
		if(startbutton2 >=150 && startbuttondown)
	    	startbutton2 = (int) (startbutton2 -  timercal);
		
		if(startbutton3 >=190 && startbuttondown)
	    	startbutton3 = (int) (startbutton3 -  timercal);
		
		if(startbutton4 >=235 && startbuttondown)
	    	startbutton4 = (int) (startbutton4 -  timercal);
		
		GUI.skin = this.ListSkin;
		
		//*********** no need of wraping ***********
		
		if((Mathf.Abs(this.flamemenuselectionitemroll)-1) >=0)
			GUI.Label(new Rect(110,startbutton2,265,40),this.carflames[Mathf.Abs(this.flamemenuselectionitemroll)-1]);
		
		GUI.skin = this.HighlightSkin;
		
        GUI.Label(new Rect(110,startbutton3,265,40),this.carflames[Mathf.Abs(this.flamemenuselectionitemroll)]);
		
		GUI.skin = this.ListSkin;
        GUI.Label(new Rect(110,startbutton4,265,40),this.carflames[Mathf.Abs(this.flamemenuselectionitemroll)+1]);
		
		GUI.skin = this.button;
		
		// The value is 0 for the first item, else Abs(roll)+119, giving 120 to 129. It goes to
		// uni_flames; the stripe picker fills uni_carStrips with 130 to 136 from the same texture list,
		// so the two ranges do not overlap.
		if(Mathf.Abs(flamemenuselectionitemroll)>= 1)
			selectionFlame = (Mathf.Abs(this.flamemenuselectionitemroll)+119);
		
		if(Mathf.Abs(this.flamemenuselectionitemroll)==0)
			selectionFlame = Mathf.Abs(this.flamemenuselectionitemroll);
		
		MTGlobals.uni_flames =  selectionFlame;
		
		// Confirm keeps the uni_flames value already written this pass and returns to the vinyls
		// menu, without playing a sound.
		if( Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter) || GUI.Button(new Rect(161,158,157,98),"") || GUI.Button(new Rect(Screen.width-368,Screen.height-87,218,104),""))
		{
			if(!returnkey)
			{
				
				backtovinylsmenu();
		
				returnkey = true;
				
			}
		}
		if(Input.GetKeyDown(KeyCode.Escape) || GUI.Button(new Rect(Screen.width-165,Screen.height-59,163,72),""))
		{
			if(!escapekey)
			{
				escapekey = true;
		
				// Cancel resets the flame value to 0, the same value as the first item, before
				// going back.
				MTGlobals.uni_flames = 0;
		
				backtovinylsmenu();
			}
		}
		
	}
}

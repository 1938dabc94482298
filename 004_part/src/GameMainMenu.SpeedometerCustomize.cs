/*
 * Draws the car-customisation screens of the main menu with Unity's immediate-mode GUI: a
 * horizontal speedometer picker, two horizontal option carousels and a vertical body list. Each
 * method redraws its screen on every GUI pass. It reads arrow keys and invisible GUI.Button hit
 * areas to move a selection index, then slides the visible labels toward resting positions by
 * timercal per pass. The methods share the latch flags leftkey, rightkey, upkey, downkey,
 * returnkey and escapekey, the arrow-pulse counters mainmenuarrow and mainmenuarrow1, and the
 * slide offsets. A confirmed choice is written to MTGlobals or ProfilePrefs, and control moves on
 * by assigning MainMenuState.
 */
using Boo.Lang.Runtime;
using UnityEngine;

public partial class GameMainMenu  : MTBaseFeatures
{
	/// <summary>
	/// Speedometer picker: speedometerselectionitemroll selects one of the speedometer textures,
	/// shown between its neighbours. Because GUI calls only work inside OnGUI, this must be called
	/// from there, once per GUI event.
	/// </summary>
	public virtual void customizespeedometer()
	{
		int num = 15;
		GUI.skin = button;
		// The static arrows are pushed outward by twice the pulse counter. For example,
		// mainmenuarrow = 15 right after a left press puts this arrow at x = 6 - 30 = -24, and it
		// moves back to 6 as the counter decays.
		GUI.Label(new Rect(509 + ((float)mainmenuarrow1) * 2f, 68f, 69f, 64f), hori_Leftarrow_main);
		GUI.Label(new Rect(6 - ((float)mainmenuarrow) * 2f, 68f, 69f, 64f), hori_Rightarrow_main);
		// Mathf.PingPong(Time.time, 1) runs 0 to 1 and back every two seconds, so the two arrow
		// overlays below fade in and out.
		var num2 = Mathf.PingPong(Time.time, 1f);
		var color = GUI.color;
		color.a = num2;
		GUI.color = color;
		// The overlay is stretched by the counter and raised by half of it using integer division,
		// so a counter of 15 gives height 109 and y = 57 - 7 = 50.
		GUI.Label(new Rect(456f, 57 - mainmenuarrow1 / 2, 83f, 94 + ((float)mainmenuarrow1)), hori_Leftarrow);
		GUI.Label(new Rect(35f, 57 - mainmenuarrow / 2, 83f, 94 + ((float)mainmenuarrow)), hori_Rightarrow);
		// Alpha is put back to 1 so every later label on this pass is drawn fully opaque.
		float num3 = 1f;
		color = GUI.color;
		color.a = num3;
		GUI.color = color;
		// The counters decay by arrowdelay on each pass once a press has set them to 15, which
		// makes the arrow kick shrink back.
		if (mainmenuarrow >= 0)
		{
			mainmenuarrow = (int)(mainmenuarrow - arrowdelay);
		}
		if (mainmenuarrow1 >= 0)
		{
			mainmenuarrow1 = (int)(mainmenuarrow1 - arrowdelay);
		}
		int num4 = 0;
		int num5 = 0;
		int num6 = 0;
		int num7 = 0;
		int num8 = 0;
		int num9 = 0;
		// Input.GetKeyDown stays true for the whole frame, while OnGUI can run several times in
		// that frame. The leftkey latch lets the key act once per press. The invisible button is
		// evaluated only when the key test fails.
		if ((Input.GetKeyDown(KeyCode.LeftArrow) && !leftkey) || GUI.Button(new Rect(21f, 52f, 98f, 98f), string.Empty))
		{
			// Left is allowed only above 0, so the roll never goes below 0.
			if (speedometerselectionitemroll > 0)
			{
				audio.Play();
				// speedometerselectionitem moves 150 per step, in step with the roll.
				speedometerselectionitem -= 150;
				speedometerselectionitemroll--;
				leftkey = true;
				mainmenuarrow = num;
				customizeleft = true;
				customizeright = false;
				num4 = 0;
				num5 = 90;
				num6 = 170;
				num7 = 2;
				num8 = 1;
				// PlayMode.StopAll stops any other clip on this object, so a quick reverse press
				// restarts the slide cleanly.
				animation.Play("Speedometeranimation", PlayMode.StopAll);
			}
		}
		// The latch is released on the first pass where the key is no longer in its down frame,
		// which allows the next press.
		if (!Input.GetKeyDown(KeyCode.LeftArrow))
		{
			leftkey = false;
		}
		if ((Input.GetKeyDown(KeyCode.RightArrow) && !rightkey) || GUI.Button(new Rect(462f, 52f, 98f, 98f), string.Empty))
		{
			// Right is allowed up to a roll of 2, so the roll tops out at 3.
			if (speedometerselectionitemroll <= 2)
			{
				audio.Play();
				speedometerselectionitem += 150;
				speedometerselectionitemroll++;
				rightkey = true;
				mainmenuarrow1 = num;
				customizeleft = false;
				customizeright = true;
				num4 = 170;
				num5 = 400;
				num6 = 480;
				num7 = 2;
				num9 = 1;
				animation.Play("Speedometeranimation1", PlayMode.StopAll);
			}
		}
		if (!Input.GetKeyDown(KeyCode.RightArrow))
		{
			rightkey = false;
		}
		if (num4 <= 90 && customizeleft)
		{
			num4 = (int)(num4 + timercal);
		}
		if (num5 <= 215 && customizeleft)
		{
			num5 = (int)(num5 + timercal);
		}
		if (num6 <= 400 && customizeleft)
		{
			num6 = (int)(num6 + timercal * 2f);
		}
		if (num4 >= 90 && customizeright)
		{
			num4 = (int)(num4 - timercal);
		}
		if (num5 >= 215 && customizeright)
		{
			num5 = (int)(num5 - timercal * 2f);
		}
		if (num6 >= 400 && customizeright)
		{
			num6 = (int)(num6 - timercal);
		}
		if (num9 <= 2)
		{
			num9 = (int)(num9 + Time.deltaTime * 0.9f);
		}
		if (num8 <= 2)
		{
			num8 = (int)(num8 + Time.deltaTime * 0.9f);
		}
		if (num7 >= 1)
		{
			num7 = (int)(num7 - Time.deltaTime * 0.9f);
		}
		// The left neighbour is drawn only when a previous texture exists (roll >= 1). The right
		// neighbour reads index roll + 1, so the texture array must reach one past the largest
		// roll (index 4).
		if (speedometerselectionitemroll - 1 >= 0)
		{
			GUI.Label(new Rect(speed1_1, speed1_2, speed1_3, speed1_4), speedometertexture[Mathf.Abs(speedometerselectionitemroll) - 1]);
		}
		GUI.Label(new Rect(speed2_1, speed2_2, speed2_3, speed2_4), speedometertexture[Mathf.Abs(speedometerselectionitemroll)]);
		GUI.Label(new Rect(speed3_1, speed3_2, speed3_3, speed3_4), speedometertexture[Mathf.Abs(speedometerselectionitemroll) + 1]);
		// Confirm comes from Enter, keypad Enter, a click on the centre speedometer, or the
		// bottom-right hit area. returnkey keeps a held or repeated Enter from confirming twice.
		if (Input.GetKeyDown("return") || Input.GetKeyDown(KeyCode.KeypadEnter) || GUI.Button(new Rect(167f, 33f, 188f, 153f), string.Empty) || GUI.Button(new Rect(Screen.width - 368, Screen.height - 87, 218f, 104f), string.Empty))
		{
			if (!returnkey)
			{
				// Both branches store the same style, return and set returnkey.
				if (ProfilePrefs.GetInt("car") >= 2)
				{
					MTGlobals.uni_customspeedometer = Mathf.Abs(speedometerselectionitemroll);
					backtocustomizemenu();
					returnkey = true;
				}
				else
				{
					MTGlobals.uni_customspeedometer = Mathf.Abs(speedometerselectionitemroll);
					backtocustomizemenu();
					returnkey = true;
				}
			}
		}
		// Escape also stores the current selection before leaving, so leaving this screen keeps
		// the choice either way.
		if (Input.GetKeyDown("escape") || GUI.Button(new Rect(Screen.width - 165, Screen.height - 59, 163f, 72f), string.Empty))
		{
			if (!escapekey)
			{
				escapekey = true;
				MTGlobals.uni_customspeedometer = Mathf.Abs(speedometerselectionitemroll);
				backtocustomizemenu();
			}
		}
		if (!Input.GetKeyDown("escape"))
		{
			escapekey = false;
		}
		// returnkey is cleared here, at the end of the pass. A confirm in this frame therefore
		// keeps it set for the other GUI passes of the same frame.
		if (!Input.GetKeyDown("return") && !Input.GetKeyDown(KeyCode.KeypadEnter))
		{
			returnkey = false;
		}
	}

	/// <summary>
	/// Plays the click and returns to one of two customize screens, picked by the profile's stored
	/// "car" value: 2 or more goes to "customize1", and anything lower goes to "customize".
	/// </summary>
	public virtual void backtocustomizemenu()
	{
		audio.Play();
		if (ProfilePrefs.GetInt("car") >= 2)
		{
			MainMenuState = "customize1";
		}
		else
		{
			MainMenuState = "customize";
		}
	}

	/// <summary>
	/// Eight-entry horizontal customize menu (rolls 0 to 7). It shows up to five sliding labels
	/// with the selected one in the centre, and Enter moves MainMenuState to the chosen sub-screen.
	/// </summary>
	public virtual void CustomizeMyCar()
	{
		int num = 15;
		GUI.skin = button;
		customizeanimation = true;
		backtomainmenu();
		// This screen clears returnkey at the start of the pass. An Enter still held from the
		// previous screen has already left its down frame and cannot confirm again here.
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
		// The hit areas sit at x = 0 and x = 381, narrower than the speedometer screen's 21 and
		// 462, to match this screen's arrow positions.
		if ((Input.GetKeyDown(KeyCode.LeftArrow) && !leftkey) || GUI.Button(new Rect(0f, 52f, 98f, 98f), string.Empty))
		{
			if (customizemenuselectionitemroll > 0)
			{
				audio.Play();
				customizemenuselectionitemroll--;
				leftkey = true;
				mainmenuarrow = num;
				customizeleft = true;
				customizeright = false;
				// A left press jumps every label one slot to the left of its resting spot (about
				// -130 px). The slide code below then moves them right, so the strip appears to
				// scroll right.
				customizebutton2 = -145;
				customizebutton3 = 0;
				customizebutton4 = 135;
				customizebutton5 = 270;
				customizebutton1 = -290;
			}
		}
		if (!Input.GetKeyDown(KeyCode.LeftArrow))
		{
			leftkey = false;
		}
		if ((Input.GetKeyDown(KeyCode.RightArrow) && !rightkey) || GUI.Button(new Rect(381f, 52f, 98f, 98f), string.Empty))
		{
			// The roll stays between 0 and 7, one value per state in the confirm list below.
			if (customizemenuselectionitemroll < 7)
			{
				audio.Play();
				customizemenuselectionitemroll++;
				rightkey = true;
				mainmenuarrow1 = num;
				customizeleft = false;
				customizeright = true;
				// A right press does the mirror image: each label starts one slot to the right of
				// its resting spot and slides left.
				customizebutton2 = 130;
				customizebutton3 = 260;
				customizebutton4 = 390;
				customizebutton1 = 0;
				customizebutton5 = 520;
			}
		}
		if (!Input.GetKeyDown(KeyCode.RightArrow))
		{
			rightkey = false;
		}
		if (Input.GetKeyDown("return") || Input.GetKeyDown(KeyCode.KeypadEnter) || GUI.Button(new Rect(161f, 52f, 157f, 98f), string.Empty) || GUI.Button(new Rect(Screen.width - 368, Screen.height - 87, 218f, 104f), string.Empty))
		{
			if (!returnkey)
			{
				returnkey = true;
				audio.Play();
				// The roll maps to a state name: 0 car list, 1 paint, 2 vinyls, 3 number, 4 body,
				// 5 wheels, 6 glass colour, 7 speedometer.
				if (customizemenuselectionitemroll == 0)
				{
					MainMenuState = "buyedcarmenu";
				}
				if (customizemenuselectionitemroll == 1)
				{
					MainMenuState = "colorpalette";
				}
				if (customizemenuselectionitemroll == 2)
				{
					MainMenuState = "Vinyls";
				}
				if (customizemenuselectionitemroll == 3)
				{
					MainMenuState = "customizecarnumber";
				}
				if (customizemenuselectionitemroll == 4)
				{
					MainMenuState = "customizecarbody";
				}
				if (customizemenuselectionitemroll == 5)
				{
					MainMenuState = "customizecarwheel";
				}
				if (customizemenuselectionitemroll == 6)
				{
					MainMenuState = "colorpaletteglass";
					// The glass-colour screen also sets changecameratarget to 2.
					changecameratarget = 2;
				}
				if (customizemenuselectionitemroll == 7)
				{
					MainMenuState = "speedometer";
				}
			}
		}
		// Each offset moves by timercal per pass until it passes its resting value (-130, 0, 130,
		// 260, 420). After a right press, customizebutton3 starts at 260 and drops while it is >=
		// 130. With timercal 10 it stops at 120, so it can overshoot by up to one step.
		if (customizebutton1 <= -130 && customizeleft)
		{
			customizebutton1 = (int)(customizebutton1 + timercal);
		}
		if (customizebutton2 <= 0 && customizeleft)
		{
			customizebutton2 = (int)(customizebutton2 + timercal);
		}
		if (customizebutton3 <= 130 && customizeleft)
		{
			customizebutton3 = (int)(customizebutton3 + timercal);
		}
		if (customizebutton4 <= 260 && customizeleft)
		{
			customizebutton4 = (int)(customizebutton4 + timercal);
		}
		if (customizebutton5 <= 420 && customizeleft)
		{
			customizebutton5 = (int)(customizebutton5 + timercal);
		}
		if (customizebutton1 >= -130 && customizeright)
		{
			customizebutton1 = (int)(customizebutton1 - timercal);
		}
		if (customizebutton2 >= 0 && customizeright)
		{
			customizebutton2 = (int)(customizebutton2 - timercal);
		}
		if (customizebutton3 >= 130 && customizeright)
		{
			customizebutton3 = (int)(customizebutton3 - timercal);
		}
		if (customizebutton4 >= 260 && customizeright)
		{
			customizebutton4 = (int)(customizebutton4 - timercal);
		}
		if (customizebutton5 >= 420 && customizeright)
		{
			customizebutton5 = (int)(customizebutton5 - timercal);
		}
		GUI.skin = ski1;
		// The two left labels are skipped when no entry exists before the selection. The right
		// labels read roll + 1 and roll + 2, so CustomizeMyCarMenu must hold at least 10 entries
		// when the roll reaches 7.
		if (customizemenuselectionitemroll - 2 >= 0)
		{
			GUI.Label(new Rect(customizebutton1, 78f, 265f, 40f), CustomizeMyCarMenu[Mathf.Abs(customizemenuselectionitemroll) - 2]);
		}
		if (customizemenuselectionitemroll - 1 >= 0)
		{
			GUI.Label(new Rect(customizebutton2, 78f, 265f, 40f), CustomizeMyCarMenu[Mathf.Abs(customizemenuselectionitemroll) - 1]);
		}
		// The selected centre label uses skin ski, and its neighbours use ski1.
		GUI.skin = ski;
		GUI.Label(new Rect(customizebutton3, 78f, 265f, 40f), CustomizeMyCarMenu[Mathf.Abs(customizemenuselectionitemroll)]);
		GUI.skin = ski1;
		GUI.Label(new Rect(customizebutton4, 78f, 265f, 40f), CustomizeMyCarMenu[Mathf.Abs(customizemenuselectionitemroll) + 1]);
		GUI.Label(new Rect(customizebutton5, 78f, 265f, 40f), CustomizeMyCarMenu[Mathf.Abs(customizemenuselectionitemroll) + 2]);
		GUI.Label(new Rect(444 + ((float)mainmenuarrow1) * 2f, 68f, 69f, 64f), hori_Leftarrow_main);
		GUI.Label(new Rect(6 - ((float)mainmenuarrow) * 2f, 68f, 69f, 64f), hori_Rightarrow_main);
		// The board frame and arrow overlays are drawn at the pulsing alpha.
		var num2 = Mathf.PingPong(Time.time, 1f);
		var color = GUI.color;
		color.a = num2;
		GUI.color = color;
		GUI.skin = ski1;
		GUI.Label(new Rect(161f, 4f, 200f, 200f), board);
		// Both overlays take their height from mainmenuarrow. The left one takes its vertical
		// shift from mainmenuarrow1, and the right one from mainmenuarrow.
		GUI.Label(new Rect(390f, 52 - ((float)mainmenuarrow1) * 0.5f, 83f, 94 + ((float)mainmenuarrow)), hori_Leftarrow);
		GUI.Label(new Rect(45f, 52 - ((float)mainmenuarrow) * 0.5f, 83f, 94 + ((float)mainmenuarrow)), hori_Rightarrow);
	}

	/// <summary>
	/// Shorter customize menu with five entries (rolls 0 to 4) and different state targets. It uses
	/// the same latches, pulse counters and slide offsets as CustomizeMyCar.
	/// </summary>
	public virtual void CustomizeMyCarBuyedBody()
	{
		int num = 15;
		GUI.skin = button;
		customizeanimation = true;
		backtomainmenu();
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
		if ((Input.GetKeyDown(KeyCode.LeftArrow) && !leftkey) || GUI.Button(new Rect(0f, 52f, 98f, 98f), string.Empty))
		{
			if (customizemenuselectionitemroll > 0)
			{
				audio.Play();
				customizemenuselectionitemroll--;
				leftkey = true;
				mainmenuarrow = num;
				customizeleft = true;
				customizeright = false;
				customizebutton2 = -145;
				customizebutton3 = 0;
				customizebutton4 = 135;
				customizebutton5 = 270;
				customizebutton1 = -290;
			}
		}
		if (!Input.GetKeyDown(KeyCode.LeftArrow))
		{
			leftkey = false;
		}
		if ((Input.GetKeyDown(KeyCode.RightArrow) && !rightkey) || GUI.Button(new Rect(381f, 52f, 98f, 98f), string.Empty))
		{
			// The upper bound is 4 here, matching the five-entry confirm list.
			if (customizemenuselectionitemroll < 4)
			{
				audio.Play();
				customizemenuselectionitemroll++;
				rightkey = true;
				mainmenuarrow1 = num;
				customizeleft = false;
				customizeright = true;
				customizebutton2 = 130;
				customizebutton3 = 260;
				customizebutton4 = 390;
				customizebutton1 = 0;
				customizebutton5 = 520;
			}
		}
		if (!Input.GetKeyDown(KeyCode.RightArrow))
		{
			rightkey = false;
		}
		if (Input.GetKeyDown("return") || Input.GetKeyDown(KeyCode.KeypadEnter) || GUI.Button(new Rect(161f, 52f, 157f, 98f), string.Empty) || GUI.Button(new Rect(Screen.width - 368, Screen.height - 87, 218f, 104f), string.Empty))
		{
			if (!returnkey)
			{
				returnkey = true;
				audio.Play();
				if (customizemenuselectionitemroll == 0)
				{
					MainMenuState = "buyedcarmenu";
				}
				if (customizemenuselectionitemroll == 1)
				{
					// Entry 1 leads to "customize1carbody", not the wheel or paint screens used in
					// the longer menu.
					MainMenuState = "customize1carbody";
				}
				if (customizemenuselectionitemroll == 2)
				{
					MainMenuState = "customizecarwheel";
				}
				if (customizemenuselectionitemroll == 3)
				{
					MainMenuState = "colorpaletteglass";
					changecameratarget = 2;
				}
				if (customizemenuselectionitemroll == 4)
				{
					MainMenuState = "speedometer";
				}
			}
		}
		GUI.Label(new Rect(444 + ((float)mainmenuarrow1) * 2f, 68f, 69f, 64f), hori_Leftarrow_main);
		GUI.Label(new Rect(6 - ((float)mainmenuarrow) * 2f, 68f, 69f, 64f), hori_Rightarrow_main);
		var num2 = Mathf.PingPong(Time.time, 1f);
		var color = GUI.color;
		color.a = num2;
		GUI.color = color;
		// Overlay y uses integer division of the counter, like the speedometer screen.
		GUI.Label(new Rect(390f, 57 - mainmenuarrow1 / 2, 83f, 94 + ((float)mainmenuarrow)), hori_Leftarrow);
		GUI.Label(new Rect(35f, 57 - mainmenuarrow / 2, 83f, 94 + ((float)mainmenuarrow)), hori_Rightarrow);
		// Alpha is reset to 1 before the labels, so the menu text is drawn opaque.
		float num3 = 1f;
		color = GUI.color;
		color.a = num3;
		GUI.color = color;
		if (customizebutton1 <= -130 && customizeleft)
		{
			customizebutton1 = (int)(customizebutton1 + timercal);
		}
		if (customizebutton2 <= 0 && customizeleft)
		{
			customizebutton2 = (int)(customizebutton2 + timercal);
		}
		if (customizebutton3 <= 130 && customizeleft)
		{
			customizebutton3 = (int)(customizebutton3 + timercal);
		}
		if (customizebutton4 <= 260 && customizeleft)
		{
			customizebutton4 = (int)(customizebutton4 + timercal);
		}
		if (customizebutton5 <= 420 && customizeleft)
		{
			customizebutton5 = (int)(customizebutton5 + timercal);
		}
		if (customizebutton1 >= -130 && customizeright)
		{
			customizebutton1 = (int)(customizebutton1 - timercal);
		}
		if (customizebutton2 >= 0 && customizeright)
		{
			customizebutton2 = (int)(customizebutton2 - timercal);
		}
		if (customizebutton3 >= 130 && customizeright)
		{
			customizebutton3 = (int)(customizebutton3 - timercal);
		}
		if (customizebutton4 >= 260 && customizeright)
		{
			customizebutton4 = (int)(customizebutton4 - timercal);
		}
		if (customizebutton5 >= 420 && customizeright)
		{
			customizebutton5 = (int)(customizebutton5 - timercal);
		}
		GUI.skin = ski1;
		GUI.Label(new Rect(161f, 4f, 200f, 200f), board);
		// Only three labels are drawn here, at the button2, button3 and button4 offsets. Index
		// roll + 1 must exist, so CustomizeMyCarBodyMenu needs at least 6 entries.
		if (customizemenuselectionitemroll - 1 >= 0)
		{
			GUI.Label(new Rect(customizebutton2, 78f, 265f, 40f), CustomizeMyCarBodyMenu[Mathf.Abs(customizemenuselectionitemroll) - 1]);
		}
		GUI.skin = ski;
		GUI.Label(new Rect(customizebutton3, 78f, 265f, 40f), CustomizeMyCarBodyMenu[Mathf.Abs(customizemenuselectionitemroll)]);
		GUI.skin = ski1;
		GUI.Label(new Rect(customizebutton4, 78f, 265f, 40f), CustomizeMyCarBodyMenu[Mathf.Abs(customizemenuselectionitemroll) + 1]);
	}

	/// <summary>
	/// Vertical body picker. bodyselectionitemroll counts from 0 down to -4, and its absolute value
	/// selects a carbody1 entry. The choice is saved to ProfilePrefs under "car4_main" and
	/// published to MTGlobals.uni_Body on every pass.
	/// </summary>
	public virtual void customizecarbodys1()
	{
		int num = 15;
		GUI.skin = button;
		if ((Input.GetKeyDown(KeyCode.UpArrow) && !upkey) || GUI.Button(new Rect(161f, 58f, 157f, 98f), string.Empty))
		{
			// Up moves the roll toward 0, so the top body is roll 0, and Down moves it toward -4.
			// Mathf.Abs turns these into indices 0 to 4.
			if (bodyselectionitemroll < 0)
			{
				// bodyselectionitemrollitem moves 40 per step in the direction opposite to the
				// roll.
				bodyselectionitemrollitem -= 40;
				bodyselectionitemroll++;
				audio.Play();
				upkey = true;
				mainmenuarrow = num;
				// An Up press places the three labels about 40 px above their resting y values
				// (150, 190, 235), and the slide below moves them down. A Down press starts them
				// below and moves them up.
				startbutton2 = 110;
				startbutton3 = 150;
				startbutton4 = 190;
				startbuttonup = true;
				startbuttondown = false;
				// The profile value is written on every move, before any confirm.
				ProfilePrefs.SetInt("car4_main", Mathf.Abs(bodyselectionitemroll));
			}
		}
		if (!Input.GetKeyDown(KeyCode.UpArrow))
		{
			upkey = false;
		}
		if ((Input.GetKeyDown(KeyCode.DownArrow) && !downkey) || GUI.Button(new Rect(161f, 263f, 157f, 98f), string.Empty))
		{
			if (bodyselectionitemroll > -4)
			{
				bodyselectionitemrollitem += 40;
				bodyselectionitemroll--;
				audio.Play();
				downkey = true;
				mainmenuarrow1 = num;
				startbutton2 = 190;
				startbutton3 = 235;
				startbutton4 = 275;
				startbuttonup = false;
				startbuttondown = true;
				ProfilePrefs.SetInt("car4_main", Mathf.Abs(bodyselectionitemroll));
			}
		}
		if (!Input.GetKeyDown(KeyCode.DownArrow))
		{
			downkey = false;
		}
		if (mainmenuarrow >= 0)
		{
			mainmenuarrow = (int)(mainmenuarrow - arrowdelay);
		}
		if (mainmenuarrow1 >= 0)
		{
			mainmenuarrow1 = (int)(mainmenuarrow1 - arrowdelay);
		}
		// The static up and down arrows are pushed away from the list by twice their counter, up
		// for mainmenuarrow and down for mainmenuarrow1.
		GUI.Label(new Rect(210f, 50 - ((float)mainmenuarrow) * 2, 69f, 64f), backgroundimage3);
		GUI.Label(new Rect(210f, 311 + ((float)mainmenuarrow1) * 2, 69f, 64f), backgroundimage6);
		var num2 = Mathf.PingPong(Time.time, 1f);
		var color = GUI.color;
		color.a = num2;
		GUI.color = color;
		GUI.Label(new Rect(140f, 179f, 200f, 200f), board);
		GUI.Label(new Rect(198f, 83 - mainmenuarrow / 2, 83f, 94 + ((float)mainmenuarrow)), ver_uparrow);
		GUI.Label(new Rect(198f, 255 - mainmenuarrow1 / 2, 83f, 94 + ((float)mainmenuarrow1)), ver_downarrow);
		float num3 = 1f;
		color = GUI.color;
		color.a = num3;
		GUI.color = color;
		// After an Up press, startbutton3 goes from 150 and keeps increasing by timercal while it
		// is <= 190. It stops at most one step past 190.
		if (startbutton2 <= 150 && startbuttonup)
		{
			startbutton2 = (int)(startbutton2 + timercal);
		}
		if (startbutton3 <= 190 && startbuttonup)
		{
			startbutton3 = (int)(startbutton3 + timercal);
		}
		if (startbutton4 <= 235 && startbuttonup)
		{
			startbutton4 = (int)(startbutton4 + timercal);
		}
		if (startbutton2 >= 150 && startbuttondown)
		{
			startbutton2 = (int)(startbutton2 - timercal);
		}
		if (startbutton3 >= 190 && startbuttondown)
		{
			startbutton3 = (int)(startbutton3 - timercal);
		}
		if (startbutton4 >= 235 && startbuttondown)
		{
			startbutton4 = (int)(startbutton4 - timercal);
		}
		GUI.skin = ski1;
		// The label above the selection is drawn only when an earlier body exists. Index abs(roll)
		// + 1 is read unguarded, so carbody1 needs at least 6 entries.
		if (Mathf.Abs(bodyselectionitemroll) - 1 >= 0)
		{
			GUI.Label(new Rect(110f, startbutton2, 265f, 40f), carbody1[Mathf.Abs(bodyselectionitemroll) - 1]);
		}
		GUI.skin = ski;
		GUI.Label(new Rect(110f, startbutton3, 265f, 40f), carbody1[Mathf.Abs(bodyselectionitemroll)]);
		GUI.skin = ski1;
		GUI.Label(new Rect(110f, startbutton4, 265f, 40f), carbody1[Mathf.Abs(bodyselectionitemroll) + 1]);
		GUI.skin = button;
		if (Mathf.Abs(bodyselectionitemroll) >= 0)
		{
			// The absolute roll goes to selectionBody and then to MTGlobals.uni_Body on every
			// pass, not only on confirm.
			selectionBody = Mathf.Abs(bodyselectionitemroll);
		}
		MTGlobals.uni_Body = selectionBody;
		if (Input.GetKeyDown("return") || Input.GetKeyDown(KeyCode.KeypadEnter) || GUI.Button(new Rect(161f, 158f, 157f, 98f), string.Empty) || GUI.Button(new Rect(Screen.width - 368, Screen.height - 87, 218f, 104f), string.Empty))
		{
			if (!returnkey)
			{
				audio.Play();
				// Confirm writes the same value again and goes back through backtocustomizemenu.
				ProfilePrefs.SetInt("car4_main", Mathf.Abs(bodyselectionitemroll));
				backtocustomizemenu();
				returnkey = true;
			}
		}
		if (Input.GetKeyDown("escape") || GUI.Button(new Rect(Screen.width - 165, Screen.height - 59, 163f, 72f), string.Empty))
		{
			if (!escapekey)
			{
				escapekey = true;
				audio.Play();
				// Escape writes tempcartexture back to "car4_main" instead of the current roll.
				// Boo's RuntimeServices.UnboxInt32 converts that value to int.
				ProfilePrefs.SetInt("car4_main", RuntimeServices.UnboxInt32(tempcartexture));
				backtocustomizemenu();
			}
		}
		if (!Input.GetKeyDown("escape"))
		{
			escapekey = false;
		}
		if (!Input.GetKeyDown("return") && !Input.GetKeyDown(KeyCode.KeypadEnter))
		{
			returnkey = false;
		}
	}
}

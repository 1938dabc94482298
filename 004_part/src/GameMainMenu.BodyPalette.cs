/*
 * Turns the index chosen in an 80-swatch colour grid into a highlight position and a body colour,
 * and handles confirming or cancelling that choice. On each call, while the index is in range, the
 * chosen swatch's RGB goes into the shared MTGlobals body colour fields and temp5 and temp6 get
 * that swatch's row and column values. As a result, the globals track the swatch under the cursor.
 * Confirming copies the current body and glass colours into the colortemp fields before calling
 * backtocustomizemenu. Cancelling writes the body part of the last such copy back into the globals
 * and calls the same method. Because the method calls GUI.Button, it only works when run during an
 * OnGUI pass.
 */
using System; using Boo.Lang.Runtime; using UnityEngine;

public partial class GameMainMenu : MTBaseFeatures
{
	/// <summary>
	/// Lays the swatches out as 16 rows of 5, where index = row * 5 + column. temp5 takes the row
	/// value (45 for row 0 up to 415 for row 15) and temp6 takes the column value (55, 96, 135, 174
	/// or 212). Each index has its own if block rather than a computed lookup, so changing one
	/// swatch means editing its block. The blocks are not chained with else, so every test runs on
	/// each call. An index below 0 or above 79 matches no block and leaves temp5, temp6 and the
	/// colour globals as they were.
	/// </summary>
	public virtual void imageposition()
	{
		// These are the column values shared by every row. The blocks for indices 10 to 79 read
		// them, while indices 0 to 9 repeat the same numbers as literals, so moving a column here
		// also means editing those ten blocks.
		int pos2 = 96;
		int pos3 = 135;
		int pos4 = 174;
		int pos5 = 212;
		int pos1 = 55;
		// Row 0 is a grey ramp: the three components stay equal and rise from 50 to 214 across the
		// five columns. In every row no component falls from the first column to the fifth, so
		// each row runs from its darkest shade to its lightest.
		if ((selectionGridInt == 0))
		{
			temp6 = 55;
			temp5 = 45;
			MTGlobals.uni_carcolor_red = 50;
			MTGlobals.uni_carcolor_green = 50;
			MTGlobals.uni_carcolor_blue = 50;
		}
		if ((selectionGridInt == 1))
		{
			temp6 = 96;
			temp5 = 45;
			MTGlobals.uni_carcolor_red = 66;
			MTGlobals.uni_carcolor_green = 66;
			MTGlobals.uni_carcolor_blue = 66;
		}
		if ((selectionGridInt == 2))
		{
			temp6 = 135;
			temp5 = 45;
			MTGlobals.uni_carcolor_red = 115;
			MTGlobals.uni_carcolor_green = 115;
			MTGlobals.uni_carcolor_blue = 115;
		}
		if ((selectionGridInt == 3))
		{
			temp6 = 174;
			temp5 = 45;
			MTGlobals.uni_carcolor_red = 181;
			MTGlobals.uni_carcolor_green = 181;
			MTGlobals.uni_carcolor_blue = 181;
		}
		if ((selectionGridInt == 4))
		{
			temp6 = 212;
			temp5 = 45;
			MTGlobals.uni_carcolor_red = 214;
			MTGlobals.uni_carcolor_green = 214;
			MTGlobals.uni_carcolor_blue = 214;
		}
		// From index 5 on, temp5 is written before temp6; the order has no effect because neither
		// value reads the other. Row 1 keeps green and blue at 0 for its first three columns and
		// raises them only in the last two.
		if ((selectionGridInt == 5))
		{
			temp5 = 71;
			temp6 = 55;
			MTGlobals.uni_carcolor_red = 82;
			MTGlobals.uni_carcolor_green = 0;
			MTGlobals.uni_carcolor_blue = 0;
		}
		if ((selectionGridInt == 6))
		{
			temp5 = 71;
			temp6 = 96;
			MTGlobals.uni_carcolor_red = 148;
			MTGlobals.uni_carcolor_green = 0;
			MTGlobals.uni_carcolor_blue = 0;
		}
		if ((selectionGridInt == 7))
		{
			temp5 = 71;
			temp6 = 135;
			MTGlobals.uni_carcolor_red = 255;
			MTGlobals.uni_carcolor_green = 0;
			MTGlobals.uni_carcolor_blue = 0;
		}
		if ((selectionGridInt == 8))
		{
			temp5 = 71;
			temp6 = 174;
			MTGlobals.uni_carcolor_red = 255;
			MTGlobals.uni_carcolor_green = 66;
			MTGlobals.uni_carcolor_blue = 66;
		}
		if ((selectionGridInt == 9))
		{
			temp5 = 71;
			temp6 = 212;
			MTGlobals.uni_carcolor_red = 255;
			MTGlobals.uni_carcolor_green = 132;
			MTGlobals.uni_carcolor_blue = 132;
		}
		if ((selectionGridInt == 10))
		{
			// Row values are not evenly spaced; the gaps run from 23 to 26 (45, 71, 95, 120, 145,
			// 168, ...). Because of this, a row's value cannot be derived by adding a fixed step
			// and has to be written out in each block.
			temp5 = 95;
			temp6 = pos1;
			MTGlobals.uni_carcolor_red = 82;
			MTGlobals.uni_carcolor_green = 16;
			MTGlobals.uni_carcolor_blue = 0;
		}
		if ((selectionGridInt == 11))
		{
			temp5 = 95;
			temp6 = pos2;
			MTGlobals.uni_carcolor_red = 148;
			MTGlobals.uni_carcolor_green = 33;
			MTGlobals.uni_carcolor_blue = 0;
		}
		if ((selectionGridInt == 12))
		{
			temp5 = 95;
			temp6 = pos3;
			MTGlobals.uni_carcolor_red = 198;
			MTGlobals.uni_carcolor_green = 49;
			MTGlobals.uni_carcolor_blue = 0;
		}
		if ((selectionGridInt == 13))
		{
			temp5 = 95;
			temp6 = pos4;
			MTGlobals.uni_carcolor_red = 255;
			MTGlobals.uni_carcolor_green = 90;
			MTGlobals.uni_carcolor_blue = 33;
		}
		if ((selectionGridInt == 14))
		{
			temp5 = 95;
			temp6 = pos5;
			MTGlobals.uni_carcolor_red = 255;
			MTGlobals.uni_carcolor_green = 148;
			MTGlobals.uni_carcolor_blue = 115;
		}
		if ((selectionGridInt == 15))
		{
			temp5 = 120;
			temp6 = pos1;
			MTGlobals.uni_carcolor_red = 82;
			MTGlobals.uni_carcolor_green = 41;
			MTGlobals.uni_carcolor_blue = 0;
		}
		if ((selectionGridInt == 16))
		{
			temp5 = 120;
			temp6 = pos2;
			MTGlobals.uni_carcolor_red = 132;
			MTGlobals.uni_carcolor_green = 66;
			MTGlobals.uni_carcolor_blue = 0;
		}
		// Example: index 17 gives 17 / 5 = row 3 and 17 % 5 = column 2. So temp5 gets the row-3
		// value 120, temp6 gets pos3 (135), and the body colour becomes (214, 107, 0).
		if ((selectionGridInt == 17))
		{
			temp5 = 120;
			temp6 = pos3;
			MTGlobals.uni_carcolor_red = 214;
			MTGlobals.uni_carcolor_green = 107;
			MTGlobals.uni_carcolor_blue = 0;
		}
		if ((selectionGridInt == 18))
		{
			temp5 = 120;
			temp6 = pos4;
			MTGlobals.uni_carcolor_red = 255;
			MTGlobals.uni_carcolor_green = 150;
			MTGlobals.uni_carcolor_blue = 49;
		}
		if ((selectionGridInt == 19))
		{
			temp5 = 120;
			temp6 = pos5;
			MTGlobals.uni_carcolor_red = 255;
			MTGlobals.uni_carcolor_green = 181;
			MTGlobals.uni_carcolor_blue = 99;
		}
		if ((selectionGridInt == 20))
		{
			temp5 = 145;
			temp6 = pos1;
			MTGlobals.uni_carcolor_red = 82;
			MTGlobals.uni_carcolor_green = 57;
			MTGlobals.uni_carcolor_blue = 0;
		}
		if ((selectionGridInt == 21))
		{
			temp5 = 145;
			temp6 = pos2;
			MTGlobals.uni_carcolor_red = 132;
			MTGlobals.uni_carcolor_green = 99;
			MTGlobals.uni_carcolor_blue = 0;
		}
		if ((selectionGridInt == 22))
		{
			temp5 = 145;
			temp6 = pos3;
			MTGlobals.uni_carcolor_red = 198;
			MTGlobals.uni_carcolor_green = 148;
			MTGlobals.uni_carcolor_blue = 0;
		}
		if ((selectionGridInt == 23))
		{
			temp5 = 145;
			temp6 = pos4;
			MTGlobals.uni_carcolor_red = 247;
			MTGlobals.uni_carcolor_green = 181;
			MTGlobals.uni_carcolor_blue = 0;
		}
		if ((selectionGridInt == 24))
		{
			temp5 = 145;
			temp6 = pos5;
			MTGlobals.uni_carcolor_red = 255;
			MTGlobals.uni_carcolor_green = 222;
			MTGlobals.uni_carcolor_blue = 99;
		}
		if ((selectionGridInt == 25))
		{
			temp5 = 168;
			temp6 = pos1;
			MTGlobals.uni_carcolor_red = 82;
			MTGlobals.uni_carcolor_green = 82;
			MTGlobals.uni_carcolor_blue = 0;
		}
		if ((selectionGridInt == 26))
		{
			temp5 = 168;
			temp6 = pos2;
			MTGlobals.uni_carcolor_red = 115;
			MTGlobals.uni_carcolor_green = 115;
			MTGlobals.uni_carcolor_blue = 0;
		}
		if ((selectionGridInt == 27))
		{
			temp5 = 168;
			temp6 = pos3;
			MTGlobals.uni_carcolor_red = 181;
			MTGlobals.uni_carcolor_green = 181;
			MTGlobals.uni_carcolor_blue = 0;
		}
		if ((selectionGridInt == 28))
		{
			temp5 = 168;
			temp6 = pos4;
			MTGlobals.uni_carcolor_red = 231;
			MTGlobals.uni_carcolor_green = 231;
			MTGlobals.uni_carcolor_blue = 0;
		}
		if ((selectionGridInt == 29))
		{
			temp5 = 168;
			temp6 = pos5;
			MTGlobals.uni_carcolor_red = 255;
			MTGlobals.uni_carcolor_green = 255;
			MTGlobals.uni_carcolor_blue = 66;
		}
		if ((selectionGridInt == 30))
		{
			temp5 = 193;
			temp6 = pos1;
			MTGlobals.uni_carcolor_red = 49;
			MTGlobals.uni_carcolor_green = 82;
			MTGlobals.uni_carcolor_blue = 0;
		}
		if ((selectionGridInt == 31))
		{
			temp5 = 193;
			temp6 = pos2;
			MTGlobals.uni_carcolor_red = 90;
			MTGlobals.uni_carcolor_green = 148;
			MTGlobals.uni_carcolor_blue = 0;
		}
		if ((selectionGridInt == 32))
		{
			temp5 = 193;
			temp6 = pos3;
			MTGlobals.uni_carcolor_red = 115;
			MTGlobals.uni_carcolor_green = 198;
			MTGlobals.uni_carcolor_blue = 0;
		}
		if ((selectionGridInt == 33))
		{
			temp5 = 193;
			temp6 = pos4;
			MTGlobals.uni_carcolor_red = 148;
			MTGlobals.uni_carcolor_green = 247;
			MTGlobals.uni_carcolor_blue = 0;
		}
		if ((selectionGridInt == 34))
		{
			temp5 = 193;
			temp6 = pos5;
			MTGlobals.uni_carcolor_red = 198;
			MTGlobals.uni_carcolor_green = 255;
			MTGlobals.uni_carcolor_blue = 99;
		}
		if ((selectionGridInt == 35))
		{
			temp5 = 217;
			temp6 = pos1;
			MTGlobals.uni_carcolor_red = 0;
			MTGlobals.uni_carcolor_green = 82;
			MTGlobals.uni_carcolor_blue = 0;
		}
		if ((selectionGridInt == 36))
		{
			temp5 = 217;
			temp6 = pos2;
			MTGlobals.uni_carcolor_red = 0;
			MTGlobals.uni_carcolor_green = 132;
			MTGlobals.uni_carcolor_blue = 0;
		}
		if ((selectionGridInt == 37))
		{
			temp5 = 217;
			temp6 = pos3;
			MTGlobals.uni_carcolor_red = 0;
			MTGlobals.uni_carcolor_green = 214;
			MTGlobals.uni_carcolor_blue = 0;
		}
		if ((selectionGridInt == 38))
		{
			temp5 = 217;
			temp6 = pos4;
			MTGlobals.uni_carcolor_red = 82;
			MTGlobals.uni_carcolor_green = 255;
			MTGlobals.uni_carcolor_blue = 82;
		}
		if ((selectionGridInt == 39))
		{
			temp5 = 217;
			temp6 = pos5;
			MTGlobals.uni_carcolor_red = 115;
			MTGlobals.uni_carcolor_green = 255;
			MTGlobals.uni_carcolor_blue = 115;
		}
		if ((selectionGridInt == 40))
		{
			temp5 = 243;
			temp6 = pos1;
			MTGlobals.uni_carcolor_red = 0;
			MTGlobals.uni_carcolor_green = 82;
			MTGlobals.uni_carcolor_blue = 41;
		}
		if ((selectionGridInt == 41))
		{
			temp5 = 243;
			temp6 = pos2;
			MTGlobals.uni_carcolor_red = 0;
			MTGlobals.uni_carcolor_green = 165;
			MTGlobals.uni_carcolor_blue = 82;
		}
		if ((selectionGridInt == 42))
		{
			temp5 = 243;
			temp6 = pos3;
			MTGlobals.uni_carcolor_red = 0;
			MTGlobals.uni_carcolor_green = 231;
			MTGlobals.uni_carcolor_blue = 115;
		}
		if ((selectionGridInt == 43))
		{
			temp5 = 243;
			temp6 = pos4;
			MTGlobals.uni_carcolor_red = 82;
			MTGlobals.uni_carcolor_green = 255;
			MTGlobals.uni_carcolor_blue = 173;
		}
		if ((selectionGridInt == 44))
		{
			temp5 = 243;
			temp6 = pos5;
			MTGlobals.uni_carcolor_red = 115;
			MTGlobals.uni_carcolor_green = 255;
			MTGlobals.uni_carcolor_blue = 189;
		}
		if ((selectionGridInt == 45))
		{
			temp5 = 267;
			temp6 = pos1;
			MTGlobals.uni_carcolor_red = 0;
			MTGlobals.uni_carcolor_green = 82;
			MTGlobals.uni_carcolor_blue = 82;
		}
		if ((selectionGridInt == 46))
		{
			temp5 = 267;
			temp6 = pos2;
			MTGlobals.uni_carcolor_red = 0;
			MTGlobals.uni_carcolor_green = 132;
			MTGlobals.uni_carcolor_blue = 132;
		}
		if ((selectionGridInt == 47))
		{
			temp5 = 267;
			temp6 = pos3;
			MTGlobals.uni_carcolor_red = 0;
			MTGlobals.uni_carcolor_green = 198;
			MTGlobals.uni_carcolor_blue = 198;
		}
		if ((selectionGridInt == 48))
		{
			temp5 = 267;
			temp6 = pos4;
			MTGlobals.uni_carcolor_red = 0;
			MTGlobals.uni_carcolor_green = 247;
			MTGlobals.uni_carcolor_blue = 247;
		}
		if ((selectionGridInt == 49))
		{
			temp5 = 267;
			temp6 = pos5;
			MTGlobals.uni_carcolor_red = 115;
			MTGlobals.uni_carcolor_green = 255;
			MTGlobals.uni_carcolor_blue = 255;
		}
		if ((selectionGridInt == 50))
		{
			temp5 = 291;
			temp6 = pos1;
			MTGlobals.uni_carcolor_red = 0;
			MTGlobals.uni_carcolor_green = 49;
			MTGlobals.uni_carcolor_blue = 82;
		}
		if ((selectionGridInt == 51))
		{
			temp5 = 291;
			temp6 = pos2;
			MTGlobals.uni_carcolor_red = 0;
			MTGlobals.uni_carcolor_green = 99;
			MTGlobals.uni_carcolor_blue = 148;
		}
		if ((selectionGridInt == 52))
		{
			temp5 = 291;
			temp6 = pos3;
			MTGlobals.uni_carcolor_red = 0;
			MTGlobals.uni_carcolor_green = 148;
			MTGlobals.uni_carcolor_blue = 231;
		}
		if ((selectionGridInt == 53))
		{
			temp5 = 291;
			temp6 = pos4;
			MTGlobals.uni_carcolor_red = 82;
			MTGlobals.uni_carcolor_green = 198;
			MTGlobals.uni_carcolor_blue = 255;
		}
		if ((selectionGridInt == 54))
		{
			temp5 = 291;
			temp6 = pos5;
			MTGlobals.uni_carcolor_red = 132;
			MTGlobals.uni_carcolor_green = 214;
			MTGlobals.uni_carcolor_blue = 255;
		}
		if ((selectionGridInt == 55))
		{
			temp5 = 317;
			temp6 = pos1;
			MTGlobals.uni_carcolor_red = 0;
			MTGlobals.uni_carcolor_green = 24;
			MTGlobals.uni_carcolor_blue = 82;
		}
		if ((selectionGridInt == 56))
		{
			temp5 = 317;
			temp6 = pos2;
			MTGlobals.uni_carcolor_red = 0;
			MTGlobals.uni_carcolor_green = 49;
			MTGlobals.uni_carcolor_blue = 148;
		}
		if ((selectionGridInt == 57))
		{
			temp5 = 317;
			temp6 = pos3;
			MTGlobals.uni_carcolor_red = 0;
			MTGlobals.uni_carcolor_green = 82;
			MTGlobals.uni_carcolor_blue = 255;
		}
		if ((selectionGridInt == 58))
		{
			temp5 = 317;
			temp6 = pos4;
			MTGlobals.uni_carcolor_red = 82;
			MTGlobals.uni_carcolor_green = 140;
			MTGlobals.uni_carcolor_blue = 255;
		}
		if ((selectionGridInt == 59))
		{
			temp5 = 317;
			temp6 = pos5;
			MTGlobals.uni_carcolor_red = 132;
			MTGlobals.uni_carcolor_green = 173;
			MTGlobals.uni_carcolor_blue = 255;
		}
		// Every component across all 80 blocks is a whole number from 0 to 255. Row 12 here holds
		// the blue shades, where red and green stay equal to each other in every column.
		if ((selectionGridInt == 60))
		{
			temp5 = 342;
			temp6 = pos1;
			MTGlobals.uni_carcolor_red = 0;
			MTGlobals.uni_carcolor_green = 0;
			MTGlobals.uni_carcolor_blue = 82;
		}
		if ((selectionGridInt == 61))
		{
			temp5 = 342;
			temp6 = pos2;
			MTGlobals.uni_carcolor_red = 0;
			MTGlobals.uni_carcolor_green = 0;
			MTGlobals.uni_carcolor_blue = 165;
		}
		if ((selectionGridInt == 62))
		{
			temp5 = 342;
			temp6 = pos3;
			MTGlobals.uni_carcolor_red = 33;
			MTGlobals.uni_carcolor_green = 33;
			MTGlobals.uni_carcolor_blue = 255;
		}
		if ((selectionGridInt == 63))
		{
			temp5 = 342;
			temp6 = pos4;
			MTGlobals.uni_carcolor_red = 99;
			MTGlobals.uni_carcolor_green = 99;
			MTGlobals.uni_carcolor_blue = 255;
		}
		if ((selectionGridInt == 64))
		{
			temp5 = 342;
			temp6 = pos5;
			MTGlobals.uni_carcolor_red = 132;
			MTGlobals.uni_carcolor_green = 132;
			MTGlobals.uni_carcolor_blue = 255;
		}
		if ((selectionGridInt == 65))
		{
			temp5 = 366;
			temp6 = pos1;
			MTGlobals.uni_carcolor_red = 41;
			MTGlobals.uni_carcolor_green = 0;
			MTGlobals.uni_carcolor_blue = 82;
		}
		if ((selectionGridInt == 66))
		{
			temp5 = 366;
			temp6 = pos2;
			MTGlobals.uni_carcolor_red = 74;
			MTGlobals.uni_carcolor_green = 0;
			MTGlobals.uni_carcolor_blue = 148;
		}
		if ((selectionGridInt == 67))
		{
			temp5 = 366;
			temp6 = pos3;
			MTGlobals.uni_carcolor_red = 115;
			MTGlobals.uni_carcolor_green = 0;
			MTGlobals.uni_carcolor_blue = 231;
		}
		if ((selectionGridInt == 68))
		{
			temp5 = 366;
			temp6 = pos4;
			MTGlobals.uni_carcolor_red = 165;
			MTGlobals.uni_carcolor_green = 66;
			MTGlobals.uni_carcolor_blue = 255;
		}
		if ((selectionGridInt == 69))
		{
			temp5 = 366;
			temp6 = pos5;
			MTGlobals.uni_carcolor_red = 198;
			MTGlobals.uni_carcolor_green = 132;
			MTGlobals.uni_carcolor_blue = 255;
		}
		if ((selectionGridInt == 70))
		{
			temp5 = 390;
			temp6 = pos1;
			MTGlobals.uni_carcolor_red = 82;
			MTGlobals.uni_carcolor_green = 0;
			MTGlobals.uni_carcolor_blue = 82;
		}
		if ((selectionGridInt == 71))
		{
			temp5 = 390;
			temp6 = pos2;
			MTGlobals.uni_carcolor_red = 148;
			MTGlobals.uni_carcolor_green = 0;
			MTGlobals.uni_carcolor_blue = 148;
		}
		if ((selectionGridInt == 72))
		{
			temp5 = 390;
			temp6 = pos3;
			MTGlobals.uni_carcolor_red = 231;
			MTGlobals.uni_carcolor_green = 0;
			MTGlobals.uni_carcolor_blue = 231;
		}
		if ((selectionGridInt == 73))
		{
			temp5 = 390;
			temp6 = pos4;
			MTGlobals.uni_carcolor_red = 255;
			MTGlobals.uni_carcolor_green = 66;
			MTGlobals.uni_carcolor_blue = 255;
		}
		if ((selectionGridInt == 74))
		{
			temp5 = 390;
			temp6 = pos5;
			MTGlobals.uni_carcolor_red = 255;
			MTGlobals.uni_carcolor_green = 115;
			MTGlobals.uni_carcolor_blue = 255;
		}
		if ((selectionGridInt == 75))
		{
			temp5 = 415;
			temp6 = pos1;
			MTGlobals.uni_carcolor_red = 82;
			MTGlobals.uni_carcolor_green = 0;
			MTGlobals.uni_carcolor_blue = 41;
		}
		if ((selectionGridInt == 76))
		{
			temp5 = 415;
			temp6 = pos2;
			MTGlobals.uni_carcolor_red = 198;
			MTGlobals.uni_carcolor_green = 0;
			MTGlobals.uni_carcolor_blue = 99;
		}
		if ((selectionGridInt == 77))
		{
			temp5 = 415;
			temp6 = pos3;
			MTGlobals.uni_carcolor_red = 255;
			MTGlobals.uni_carcolor_green = 33;
			MTGlobals.uni_carcolor_blue = 148;
		}
		if ((selectionGridInt == 78))
		{
			temp5 = 415;
			temp6 = pos4;
			MTGlobals.uni_carcolor_red = 255;
			MTGlobals.uni_carcolor_green = 82;
			MTGlobals.uni_carcolor_blue = 173;
		}
		if ((selectionGridInt == 79))
		{
			temp5 = 415;
			temp6 = pos5;
			MTGlobals.uni_carcolor_red = 255;
			MTGlobals.uni_carcolor_green = 132;
			MTGlobals.uni_carcolor_blue = 198;
		}
		// Confirm fires on a fresh press of Return or keypad Enter, or on a click of an unlabelled
		// button anchored to the bottom-right corner. Its left edge is 313 pixels in from the
		// right side and its top is 60 pixels above the bottom, so on a 1024 x 768 screen it
		// starts at x 711, y 708 and is 156 by 75.
		if ((Input.GetKeyDown("return") || (Input.GetKeyDown(KeyCode.KeypadEnter) || GUI.Button(new Rect(((0 + Screen.width) - 313), ((0 + Screen.height) - 60), 156, 75), ""))))
		{
			// OnGUI can run this method more than once in a single frame, and GetKeyDown stays
			// true for that whole frame. returnkey keeps the snapshot and the menu switch from
			// running twice for one press.
			if (!returnkey)
			{
				// Saves the colour being confirmed, body in colortemp1 to colortemp3 and glass in
				// colortemp4 to colortemp6, so a later cancel has values to return to. This method
				// reads the glass globals but never writes them.
				colortemp1 = MTGlobals.uni_carcolor_red;
				colortemp2 = MTGlobals.uni_carcolor_green;
				colortemp3 = MTGlobals.uni_carcolor_blue;
				colortemp4 = MTGlobals.uni_carcolor_glass_red;
				colortemp5 = MTGlobals.uni_carcolor_glass_green;
				colortemp6 = MTGlobals.uni_carcolor_glass_blue;
				backtocustomizemenu();
				returnkey = true;
			}
		}
		// Cancel fires on a fresh Escape press or a click of a second unlabelled button. That
		// button starts 165 pixels in from the right edge and is 163 wide, so on a 1024-wide
		// screen it covers x 859 to 1022.
		if ((Input.GetKeyDown("escape") || GUI.Button(new Rect(((0 + Screen.width) - 165), ((0 + Screen.height) - 59), 163, 72), "")))
		{
			if (!escapekey)
			{
				// The latch is set before the restore, so further calls in the same frame skip
				// this whole block.
				escapekey = true;
				// Only the body colour is restored, taken from whatever the last confirm stored.
				// The colortemp values are read back through RuntimeServices.UnboxInt32 to get
				// ints. The next call to imageposition writes the selected swatch's colour into
				// these globals again.
				MTGlobals.uni_carcolor_red = RuntimeServices.UnboxInt32(colortemp1);
				MTGlobals.uni_carcolor_green = RuntimeServices.UnboxInt32(colortemp2);
				MTGlobals.uni_carcolor_blue = RuntimeServices.UnboxInt32(colortemp3);
				backtocustomizemenu();
			}
		}
		// The latches clear on any call in which the key was not freshly pressed, which means the
		// next frame. Holding a key therefore does not re-trigger anything, because GetKeyDown is
		// true only in the frame the press began.
		if ((!Input.GetKeyDown("escape")))
		{
			escapekey = false;
		}
		// A button click alone never keeps its latch past this point: the click sets returnkey,
		// and this line clears it in the same call because the keyboard test is false. The escape
		// button's latch is cleared the same way just above.
		if ((!(Input.GetKeyDown("return") || Input.GetKeyDown(KeyCode.KeypadEnter))))
		{
			returnkey = false;
		}
	}
}

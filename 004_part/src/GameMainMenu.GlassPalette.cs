/*
 * Lets the player pick a car glass tint from an 80-entry palette. Each call turns the palette
 * index in selectionGridInt into a fixed RGB triple, written straight into the shared MTGlobals
 * glass color, and records that entry's row value in temp5 and column value in temp6. Because the
 * globals are rewritten on every call, the chosen tint takes effect before it is confirmed.
 * Return, keypad Enter or the left-hand lower-right button snapshots body and glass colors into
 * the colortemp fields and leaves through backtocustomizemenu. Escape or the button beside it
 * copies the last glass snapshot back into the globals before leaving, and the returnkey and
 * escapekey flags keep each action from repeating while its key is held down in one frame.
 */
using Boo.Lang.Runtime;
using UnityEngine;

public partial class GameMainMenu : MTBaseFeatures
{
    /// <summary>
    /// Must run inside OnGUI, because it calls GUI.Button; selectionGridInt is only read here. The
    /// palette is laid out as 16 rows of 5: index i sits in row i / 5 and column i % 5, and each
    /// branch hard-codes that cell's row value, column value and color. An index outside 0..79
    /// matches no branch, so temp5, temp6 and the glass globals keep whatever they held before,
    /// while the key and button handling below still runs.
    /// </summary>
    public virtual void imagepositionGlass()
    {
        // Column values, with temp7 for column 0 and temp1..temp4 for columns 1 to 4. The gaps
        // between them are 41, 39, 39 and 38, not constant, so they are listed rather than
        // computed. temp5 and temp6 are not declared here; they are members of the class and keep
        // their values after the call returns.
        int temp1 = 96;
        int temp2 = 135;
        int temp3 = 174;
        int temp4 = 212;
        int temp7 = 55;

        // Row 0 holds five greys whose three channels are equal, rising from 16 to 214. In each of
        // the 16 rows no channel decreases from the first entry to the fifth, so column 0 is the
        // darkest shade of its row and column 4 the lightest. Every test is a separate if rather
        // than else-if, so all 80 comparisons run on each call, but at most one can match because
        // nothing inside the branches changes selectionGridInt.
        if (selectionGridInt == 0)
        {
            temp6 = 55;
            temp5 = 45;

            MTGlobals.uni_carcolor_glass_red = 16;
            MTGlobals.uni_carcolor_glass_green = 16;
            MTGlobals.uni_carcolor_glass_blue = 16;
        }
        // Rows 0 and 1 write the column values as literals equal to temp7, temp1, temp2, temp3 and
        // temp4; from index 10 on the locals are used instead, with the same result.
        if (selectionGridInt == 1)
        {
            temp6 = 96;
            temp5 = 45;

            MTGlobals.uni_carcolor_glass_red = 66;
            MTGlobals.uni_carcolor_glass_green = 66;
            MTGlobals.uni_carcolor_glass_blue = 66;
        }
        if (selectionGridInt == 2)
        {
            temp6 = 135;
            temp5 = 45;

            MTGlobals.uni_carcolor_glass_red = 115;
            MTGlobals.uni_carcolor_glass_green = 115;
            MTGlobals.uni_carcolor_glass_blue = 115;
        }
        if (selectionGridInt == 3)
        {
            temp6 = 174;
            temp5 = 45;

            MTGlobals.uni_carcolor_glass_red = 181;
            MTGlobals.uni_carcolor_glass_green = 181;
            MTGlobals.uni_carcolor_glass_blue = 181;
        }
        if (selectionGridInt == 4)
        {
            temp6 = 212;
            temp5 = 45;

            MTGlobals.uni_carcolor_glass_red = 214;
            MTGlobals.uni_carcolor_glass_green = 214;
            MTGlobals.uni_carcolor_glass_blue = 214;
        }
        // Row 1 starts here. From this branch on, temp5 is assigned before temp6; the order has no
        // effect because both are plain assignments and nothing reads them in between.
        if (selectionGridInt == 5)
        {
            temp5 = 71;
            temp6 = 55;

            MTGlobals.uni_carcolor_glass_red = 82;
            MTGlobals.uni_carcolor_glass_green = 0;
            MTGlobals.uni_carcolor_glass_blue = 0;
        }
        if (selectionGridInt == 6)
        {
            temp5 = 71;
            temp6 = 96;

            MTGlobals.uni_carcolor_glass_red = 148;
            MTGlobals.uni_carcolor_glass_green = 0;
            MTGlobals.uni_carcolor_glass_blue = 0;
        }
        if (selectionGridInt == 7)
        {
            temp5 = 71;
            temp6 = 135;

            MTGlobals.uni_carcolor_glass_red = 255;
            MTGlobals.uni_carcolor_glass_green = 0;
            MTGlobals.uni_carcolor_glass_blue = 0;
        }
        if (selectionGridInt == 8)
        {
            temp5 = 71;
            temp6 = 174;

            MTGlobals.uni_carcolor_glass_red = 255;
            MTGlobals.uni_carcolor_glass_green = 66;
            MTGlobals.uni_carcolor_glass_blue = 66;
        }
        if (selectionGridInt == 9)
        {
            temp5 = 71;
            temp6 = 212;

            MTGlobals.uni_carcolor_glass_red = 255;
            MTGlobals.uni_carcolor_glass_green = 132;
            MTGlobals.uni_carcolor_glass_blue = 132;
        }
        // Worked example of the layout: index 12 is row 12 / 5 = 2 and column 12 % 5 = 2, so it
        // gets temp5 = 95, temp6 = temp2 = 135, and glass color (198, 49, 0).
        if (selectionGridInt == 10)
        {
            temp5 = 95;
            temp6 = temp7;

            MTGlobals.uni_carcolor_glass_red = 82;
            MTGlobals.uni_carcolor_glass_green = 16;
            MTGlobals.uni_carcolor_glass_blue = 0;
        }
        if (selectionGridInt == 11)
        {
            temp5 = 95;
            temp6 = temp1;

            MTGlobals.uni_carcolor_glass_red = 148;
            MTGlobals.uni_carcolor_glass_green = 33;
            MTGlobals.uni_carcolor_glass_blue = 0;
        }
        if (selectionGridInt == 12)
        {
            temp5 = 95;
            temp6 = temp2;

            MTGlobals.uni_carcolor_glass_red = 198;
            MTGlobals.uni_carcolor_glass_green = 49;
            MTGlobals.uni_carcolor_glass_blue = 0;
        }
        if (selectionGridInt == 13)
        {
            temp5 = 95;
            temp6 = temp3;

            MTGlobals.uni_carcolor_glass_red = 255;
            MTGlobals.uni_carcolor_glass_green = 90;
            MTGlobals.uni_carcolor_glass_blue = 33;
        }
        if (selectionGridInt == 14)
        {
            temp5 = 95;
            temp6 = temp4;

            MTGlobals.uni_carcolor_glass_red = 255;
            MTGlobals.uni_carcolor_glass_green = 148;
            MTGlobals.uni_carcolor_glass_blue = 115;
        }
        // Row values step by 23 to 26 from one row to the next (45, 71, 95, 120, 145, 168, ...),
        // so they too cannot be produced by a single multiply of i / 5, and each branch carries
        // its own.
        if (selectionGridInt == 15)
        {
            temp5 = 120;
            temp6 = temp7;

            MTGlobals.uni_carcolor_glass_red = 82;
            MTGlobals.uni_carcolor_glass_green = 41;
            MTGlobals.uni_carcolor_glass_blue = 0;
        }
        if (selectionGridInt == 16)
        {
            temp5 = 120;
            temp6 = temp1;

            MTGlobals.uni_carcolor_glass_red = 132;
            MTGlobals.uni_carcolor_glass_green = 66;
            MTGlobals.uni_carcolor_glass_blue = 0;
        }
        if (selectionGridInt == 17)
        {
            temp5 = 120;
            temp6 = temp2;

            MTGlobals.uni_carcolor_glass_red = 214;
            MTGlobals.uni_carcolor_glass_green = 107;
            MTGlobals.uni_carcolor_glass_blue = 0;
        }
        if (selectionGridInt == 18)
        {
            temp5 = 120;
            temp6 = temp3;

            MTGlobals.uni_carcolor_glass_red = 255;
            MTGlobals.uni_carcolor_glass_green = 150;
            MTGlobals.uni_carcolor_glass_blue = 49;
        }
        if (selectionGridInt == 19)
        {
            temp5 = 120;
            temp6 = temp4;

            MTGlobals.uni_carcolor_glass_red = 255;
            MTGlobals.uni_carcolor_glass_green = 181;
            MTGlobals.uni_carcolor_glass_blue = 99;
        }
        if (selectionGridInt == 20)
        {
            temp5 = 145;
            temp6 = temp7;

            MTGlobals.uni_carcolor_glass_red = 82;
            MTGlobals.uni_carcolor_glass_green = 57;
            MTGlobals.uni_carcolor_glass_blue = 0;
        }
        if (selectionGridInt == 21)
        {
            temp5 = 145;
            temp6 = temp1;

            MTGlobals.uni_carcolor_glass_red = 132;
            MTGlobals.uni_carcolor_glass_green = 99;
            MTGlobals.uni_carcolor_glass_blue = 0;
        }
        if (selectionGridInt == 22)
        {
            temp5 = 145;
            temp6 = temp2;

            MTGlobals.uni_carcolor_glass_red = 198;
            MTGlobals.uni_carcolor_glass_green = 148;
            MTGlobals.uni_carcolor_glass_blue = 0;
        }
        if (selectionGridInt == 23)
        {
            temp5 = 145;
            temp6 = temp3;

            MTGlobals.uni_carcolor_glass_red = 247;
            MTGlobals.uni_carcolor_glass_green = 181;
            MTGlobals.uni_carcolor_glass_blue = 0;
        }
        if (selectionGridInt == 24)
        {
            temp5 = 145;
            temp6 = temp4;

            MTGlobals.uni_carcolor_glass_red = 255;
            MTGlobals.uni_carcolor_glass_green = 222;
            MTGlobals.uni_carcolor_glass_blue = 99;
        }
        if (selectionGridInt == 25)
        {
            temp5 = 168;
            temp6 = temp7;

            MTGlobals.uni_carcolor_glass_red = 82;
            MTGlobals.uni_carcolor_glass_green = 82;
            MTGlobals.uni_carcolor_glass_blue = 0;
        }
        if (selectionGridInt == 26)
        {
            temp5 = 168;
            temp6 = temp1;

            MTGlobals.uni_carcolor_glass_red = 115;
            MTGlobals.uni_carcolor_glass_green = 115;
            MTGlobals.uni_carcolor_glass_blue = 0;
        }
        if (selectionGridInt == 27)
        {
            temp5 = 168;
            temp6 = temp2;

            MTGlobals.uni_carcolor_glass_red = 181;
            MTGlobals.uni_carcolor_glass_green = 181;
            MTGlobals.uni_carcolor_glass_blue = 0;
        }
        if (selectionGridInt == 28)
        {
            temp5 = 168;
            temp6 = temp3;

            MTGlobals.uni_carcolor_glass_red = 231;
            MTGlobals.uni_carcolor_glass_green = 231;
            MTGlobals.uni_carcolor_glass_blue = 0;
        }
        if (selectionGridInt == 29)
        {
            temp5 = 168;
            temp6 = temp4;

            MTGlobals.uni_carcolor_glass_red = 255;
            MTGlobals.uni_carcolor_glass_green = 255;
            MTGlobals.uni_carcolor_glass_blue = 66;
        }
        if (selectionGridInt == 30)
        {
            temp5 = 193;
            temp6 = temp7;

            MTGlobals.uni_carcolor_glass_red = 49;
            MTGlobals.uni_carcolor_glass_green = 82;
            MTGlobals.uni_carcolor_glass_blue = 0;
        }
        if (selectionGridInt == 31)
        {
            temp5 = 193;
            temp6 = temp1;

            MTGlobals.uni_carcolor_glass_red = 90;
            MTGlobals.uni_carcolor_glass_green = 148;
            MTGlobals.uni_carcolor_glass_blue = 0;
        }
        if (selectionGridInt == 32)
        {
            temp5 = 193;
            temp6 = temp2;

            MTGlobals.uni_carcolor_glass_red = 115;
            MTGlobals.uni_carcolor_glass_green = 198;
            MTGlobals.uni_carcolor_glass_blue = 0;
        }
        if (selectionGridInt == 33)
        {
            temp5 = 193;
            temp6 = temp3;

            MTGlobals.uni_carcolor_glass_red = 148;
            MTGlobals.uni_carcolor_glass_green = 247;
            MTGlobals.uni_carcolor_glass_blue = 0;
        }
        if (selectionGridInt == 34)
        {
            temp5 = 193;
            temp6 = temp4;

            MTGlobals.uni_carcolor_glass_red = 198;
            MTGlobals.uni_carcolor_glass_green = 255;
            MTGlobals.uni_carcolor_glass_blue = 99;
        }
        // Another trace: index 37 gives row 7 and column 2, so temp5 = 217, temp6 = temp2 = 135,
        // and glass color (0, 214, 0).
        if (selectionGridInt == 35)
        {
            temp5 = 217;
            temp6 = temp7;

            MTGlobals.uni_carcolor_glass_red = 0;
            MTGlobals.uni_carcolor_glass_green = 82;
            MTGlobals.uni_carcolor_glass_blue = 0;
        }
        if (selectionGridInt == 36)
        {
            temp5 = 217;
            temp6 = temp1;

            MTGlobals.uni_carcolor_glass_red = 0;
            MTGlobals.uni_carcolor_glass_green = 132;
            MTGlobals.uni_carcolor_glass_blue = 0;
        }
        if (selectionGridInt == 37)
        {
            temp5 = 217;
            temp6 = temp2;

            MTGlobals.uni_carcolor_glass_red = 0;
            MTGlobals.uni_carcolor_glass_green = 214;
            MTGlobals.uni_carcolor_glass_blue = 0;
        }
        if (selectionGridInt == 38)
        {
            temp5 = 217;
            temp6 = temp3;

            MTGlobals.uni_carcolor_glass_red = 82;
            MTGlobals.uni_carcolor_glass_green = 255;
            MTGlobals.uni_carcolor_glass_blue = 82;
        }
        if (selectionGridInt == 39)
        {
            temp5 = 217;
            temp6 = temp4;

            MTGlobals.uni_carcolor_glass_red = 115;
            MTGlobals.uni_carcolor_glass_green = 255;
            MTGlobals.uni_carcolor_glass_blue = 115;
        }
        if (selectionGridInt == 40)
        {
            temp5 = 243;
            temp6 = temp7;

            MTGlobals.uni_carcolor_glass_red = 0;
            MTGlobals.uni_carcolor_glass_green = 82;
            MTGlobals.uni_carcolor_glass_blue = 41;
        }
        if (selectionGridInt == 41)
        {
            temp5 = 243;
            temp6 = temp1;

            MTGlobals.uni_carcolor_glass_red = 0;
            MTGlobals.uni_carcolor_glass_green = 165;
            MTGlobals.uni_carcolor_glass_blue = 82;
        }
        if (selectionGridInt == 42)
        {
            temp5 = 243;
            temp6 = temp2;

            MTGlobals.uni_carcolor_glass_red = 0;
            MTGlobals.uni_carcolor_glass_green = 231;
            MTGlobals.uni_carcolor_glass_blue = 115;
        }
        if (selectionGridInt == 43)
        {
            temp5 = 243;
            temp6 = temp3;

            MTGlobals.uni_carcolor_glass_red = 82;
            MTGlobals.uni_carcolor_glass_green = 255;
            MTGlobals.uni_carcolor_glass_blue = 173;
        }
        if (selectionGridInt == 44)
        {
            temp5 = 243;
            temp6 = temp4;

            MTGlobals.uni_carcolor_glass_red = 115;
            MTGlobals.uni_carcolor_glass_green = 255;
            MTGlobals.uni_carcolor_glass_blue = 189;
        }
        if (selectionGridInt == 45)
        {
            temp5 = 267;
            temp6 = temp7;

            MTGlobals.uni_carcolor_glass_red = 0;
            MTGlobals.uni_carcolor_glass_green = 82;
            MTGlobals.uni_carcolor_glass_blue = 82;
        }
        if (selectionGridInt == 46)
        {
            temp5 = 267;
            temp6 = temp1;

            MTGlobals.uni_carcolor_glass_red = 0;
            MTGlobals.uni_carcolor_glass_green = 132;
            MTGlobals.uni_carcolor_glass_blue = 132;
        }
        if (selectionGridInt == 47)
        {
            temp5 = 267;
            temp6 = temp2;

            MTGlobals.uni_carcolor_glass_red = 0;
            MTGlobals.uni_carcolor_glass_green = 198;
            MTGlobals.uni_carcolor_glass_blue = 198;
        }
        if (selectionGridInt == 48)
        {
            temp5 = 267;
            temp6 = temp3;

            MTGlobals.uni_carcolor_glass_red = 0;
            MTGlobals.uni_carcolor_glass_green = 247;
            MTGlobals.uni_carcolor_glass_blue = 247;
        }
        if (selectionGridInt == 49)
        {
            temp5 = 267;
            temp6 = temp4;

            MTGlobals.uni_carcolor_glass_red = 115;
            MTGlobals.uni_carcolor_glass_green = 255;
            MTGlobals.uni_carcolor_glass_blue = 255;
        }
        if (selectionGridInt == 50)
        {
            temp5 = 291;
            temp6 = temp7;

            MTGlobals.uni_carcolor_glass_red = 0;
            MTGlobals.uni_carcolor_glass_green = 49;
            MTGlobals.uni_carcolor_glass_blue = 82;
        }
        if (selectionGridInt == 51)
        {
            temp5 = 291;
            temp6 = temp1;

            MTGlobals.uni_carcolor_glass_red = 0;
            MTGlobals.uni_carcolor_glass_green = 99;
            MTGlobals.uni_carcolor_glass_blue = 148;
        }
        if (selectionGridInt == 52)
        {
            temp5 = 291;
            temp6 = temp2;

            MTGlobals.uni_carcolor_glass_red = 0;
            MTGlobals.uni_carcolor_glass_green = 148;
            MTGlobals.uni_carcolor_glass_blue = 231;
        }
        if (selectionGridInt == 53)
        {
            temp5 = 291;
            temp6 = temp3;

            MTGlobals.uni_carcolor_glass_red = 82;
            MTGlobals.uni_carcolor_glass_green = 198;
            MTGlobals.uni_carcolor_glass_blue = 255;
        }
        if (selectionGridInt == 54)
        {
            temp5 = 291;
            temp6 = temp4;

            MTGlobals.uni_carcolor_glass_red = 132;
            MTGlobals.uni_carcolor_glass_green = 214;
            MTGlobals.uni_carcolor_glass_blue = 255;
        }
        if (selectionGridInt == 55)
        {
            temp5 = 317;
            temp6 = temp7;

            MTGlobals.uni_carcolor_glass_red = 0;
            MTGlobals.uni_carcolor_glass_green = 24;
            MTGlobals.uni_carcolor_glass_blue = 82;
        }
        if (selectionGridInt == 56)
        {
            temp5 = 317;
            temp6 = temp1;

            MTGlobals.uni_carcolor_glass_red = 0;
            MTGlobals.uni_carcolor_glass_green = 49;
            MTGlobals.uni_carcolor_glass_blue = 148;
        }
        if (selectionGridInt == 57)
        {
            temp5 = 317;
            temp6 = temp2;

            MTGlobals.uni_carcolor_glass_red = 0;
            MTGlobals.uni_carcolor_glass_green = 82;
            MTGlobals.uni_carcolor_glass_blue = 255;
        }
        if (selectionGridInt == 58)
        {
            temp5 = 317;
            temp6 = temp3;

            MTGlobals.uni_carcolor_glass_red = 82;
            MTGlobals.uni_carcolor_glass_green = 140;
            MTGlobals.uni_carcolor_glass_blue = 255;
        }
        if (selectionGridInt == 59)
        {
            temp5 = 317;
            temp6 = temp4;

            MTGlobals.uni_carcolor_glass_red = 132;
            MTGlobals.uni_carcolor_glass_green = 173;
            MTGlobals.uni_carcolor_glass_blue = 255;
        }
        if (selectionGridInt == 60)
        {
            temp5 = 342;
            temp6 = temp7;

            MTGlobals.uni_carcolor_glass_red = 0;
            MTGlobals.uni_carcolor_glass_green = 0;
            MTGlobals.uni_carcolor_glass_blue = 82;
        }
        if (selectionGridInt == 61)
        {
            temp5 = 342;
            temp6 = temp1;

            MTGlobals.uni_carcolor_glass_red = 0;
            MTGlobals.uni_carcolor_glass_green = 0;
            MTGlobals.uni_carcolor_glass_blue = 165;
        }
        if (selectionGridInt == 62)
        {
            temp5 = 342;
            temp6 = temp2;

            MTGlobals.uni_carcolor_glass_red = 33;
            MTGlobals.uni_carcolor_glass_green = 33;
            MTGlobals.uni_carcolor_glass_blue = 255;
        }
        if (selectionGridInt == 63)
        {
            temp5 = 342;
            temp6 = temp3;

            MTGlobals.uni_carcolor_glass_red = 99;
            MTGlobals.uni_carcolor_glass_green = 99;
            MTGlobals.uni_carcolor_glass_blue = 255;
        }
        if (selectionGridInt == 64)
        {
            temp5 = 342;
            temp6 = temp4;

            MTGlobals.uni_carcolor_glass_red = 132;
            MTGlobals.uni_carcolor_glass_green = 132;
            MTGlobals.uni_carcolor_glass_blue = 255;
        }
        // The last three rows are built the same way, with row values 366, 390 and 415; index 79,
        // the final cell, gets temp5 = 415, temp6 = temp4 = 212 and color (255, 132, 198).
        if (selectionGridInt == 65)
        {
            temp5 = 366;
            temp6 = temp7;

            MTGlobals.uni_carcolor_glass_red = 41;
            MTGlobals.uni_carcolor_glass_green = 0;
            MTGlobals.uni_carcolor_glass_blue = 82;
        }
        if (selectionGridInt == 66)
        {
            temp5 = 366;
            temp6 = temp1;

            MTGlobals.uni_carcolor_glass_red = 74;
            MTGlobals.uni_carcolor_glass_green = 0;
            MTGlobals.uni_carcolor_glass_blue = 148;
        }
        if (selectionGridInt == 67)
        {
            temp5 = 366;
            temp6 = temp2;

            MTGlobals.uni_carcolor_glass_red = 115;
            MTGlobals.uni_carcolor_glass_green = 0;
            MTGlobals.uni_carcolor_glass_blue = 231;
        }
        if (selectionGridInt == 68)
        {
            temp5 = 366;
            temp6 = temp3;

            MTGlobals.uni_carcolor_glass_red = 165;
            MTGlobals.uni_carcolor_glass_green = 66;
            MTGlobals.uni_carcolor_glass_blue = 255;
        }
        if (selectionGridInt == 69)
        {
            temp5 = 366;
            temp6 = temp4;

            MTGlobals.uni_carcolor_glass_red = 198;
            MTGlobals.uni_carcolor_glass_green = 132;
            MTGlobals.uni_carcolor_glass_blue = 255;
        }
        if (selectionGridInt == 70)
        {
            temp5 = 390;
            temp6 = temp7;

            MTGlobals.uni_carcolor_glass_red = 82;
            MTGlobals.uni_carcolor_glass_green = 0;
            MTGlobals.uni_carcolor_glass_blue = 82;
        }
        if (selectionGridInt == 71)
        {
            temp5 = 390;
            temp6 = temp1;

            MTGlobals.uni_carcolor_glass_red = 148;
            MTGlobals.uni_carcolor_glass_green = 0;
            MTGlobals.uni_carcolor_glass_blue = 148;
        }
        if (selectionGridInt == 72)
        {
            temp5 = 390;
            temp6 = temp2;

            MTGlobals.uni_carcolor_glass_red = 231;
            MTGlobals.uni_carcolor_glass_green = 0;
            MTGlobals.uni_carcolor_glass_blue = 231;
        }
        if (selectionGridInt == 73)
        {
            temp5 = 390;
            temp6 = temp3;

            MTGlobals.uni_carcolor_glass_red = 255;
            MTGlobals.uni_carcolor_glass_green = 66;
            MTGlobals.uni_carcolor_glass_blue = 255;
        }
        if (selectionGridInt == 74)
        {
            temp5 = 390;
            temp6 = temp4;

            MTGlobals.uni_carcolor_glass_red = 255;
            MTGlobals.uni_carcolor_glass_green = 115;
            MTGlobals.uni_carcolor_glass_blue = 255;
        }
        if (selectionGridInt == 75)
        {
            temp5 = 415;
            temp6 = temp7;

            MTGlobals.uni_carcolor_glass_red = 82;
            MTGlobals.uni_carcolor_glass_green = 0;
            MTGlobals.uni_carcolor_glass_blue = 41;
        }
        if (selectionGridInt == 76)
        {
            temp5 = 415;
            temp6 = temp1;

            MTGlobals.uni_carcolor_glass_red = 198;
            MTGlobals.uni_carcolor_glass_green = 0;
            MTGlobals.uni_carcolor_glass_blue = 99;
        }
        if (selectionGridInt == 77)
        {
            temp5 = 415;
            temp6 = temp2;

            MTGlobals.uni_carcolor_glass_red = 255;
            MTGlobals.uni_carcolor_glass_green = 33;
            MTGlobals.uni_carcolor_glass_blue = 148;
        }
        if (selectionGridInt == 78)
        {
            temp5 = 415;
            temp6 = temp3;

            MTGlobals.uni_carcolor_glass_red = 255;
            MTGlobals.uni_carcolor_glass_green = 82;
            MTGlobals.uni_carcolor_glass_blue = 173;
        }
        if (selectionGridInt == 79)
        {
            temp5 = 415;
            temp6 = temp4;

            MTGlobals.uni_carcolor_glass_red = 255;
            MTGlobals.uni_carcolor_glass_green = 132;
            MTGlobals.uni_carcolor_glass_blue = 198;
        }

        // Confirm path. GetKeyDown is true only during the frame in which the key went down, and
        // GUI.Button returns true for the click. This empty-labelled button spans from 313 to 157
        // pixels left of the right edge, just left of the Escape button, which spans from 165 to
        // 2.
        if ((Input.GetKeyDown("return")) || (Input.GetKeyDown(KeyCode.KeypadEnter)) || GUI.Button(new Rect(Screen.width - 313, Screen.height - 60, 156, 75), ""))
        {
            // OnGUI can run more than once in a frame, and GetKeyDown stays true for that entire
            // frame, so without this latch a single Enter press would snapshot and leave once per
            // pass.
            if (!returnkey)
            {
                // The snapshot holds the body color as well as the glass. The body values are
                // copied unchanged, because this method never writes them.
                colortemp1 = MTGlobals.uni_carcolor_red;
                colortemp2 = MTGlobals.uni_carcolor_green;
                colortemp3 = MTGlobals.uni_carcolor_blue;

                // The just-chosen glass tint becomes the baseline that a later Escape restores, so
                // confirming makes the current preview the value Escape falls back to.
                colortemp4 = MTGlobals.uni_carcolor_glass_red;
                colortemp5 = MTGlobals.uni_carcolor_glass_green;
                colortemp6 = MTGlobals.uni_carcolor_glass_blue;

                // Leaving happens before the latch is set. Because the latch was open on entry,
                // the whole block runs on the first pass of the frame only.
                this.backtocustomizemenu();

                // Closed until the check at the end of the method sees neither Enter key down,
                // which happens on the next frame at the latest.
                returnkey = true;
            }
        }
        // Cancel path. The button is 163 by 72 and sits at the lower-right corner, right of the
        // confirm button. Both paths are plain ifs, so if Return and Escape go down in the same
        // frame, both run in turn.
        if ((Input.GetKeyDown("escape")) || GUI.Button(new Rect(Screen.width - 165, Screen.height - 59, 163, 72), ""))
        {
            if (!escapekey)
            {
                // Unlike the confirm path, this latch is raised before the restore and the menu
                // call rather than after them. The effect on repeated passes within the frame is
                // the same.
                escapekey = true;

                // The colortemp fields hold boxed values, so each is converted back to int through
                // the Boo runtime helper. Example: with a snapshot of (66, 66, 66) and index 7
                // previewed as (255, 0, 0), Escape writes 66 back into all three glass channels.
                // If Return ran earlier in this same call, colortemp4..6 already hold the
                // previewed tint, so that tint is what gets restored, and backtocustomizemenu ends
                // up being called twice.
                MTGlobals.uni_carcolor_glass_red = RuntimeServices.UnboxInt32(colortemp4);
                MTGlobals.uni_carcolor_glass_green = RuntimeServices.UnboxInt32(colortemp5);
                MTGlobals.uni_carcolor_glass_blue = RuntimeServices.UnboxInt32(colortemp6);

                // Only the glass color is put back; the body color is not touched on this path,
                // since the preview never changed it.
                this.backtocustomizemenu();
            }
        }

        // The Escape latch reopens on any call where Escape did not go down this frame. A button
        // click does not reset the latch by itself; it relies on this check at the next call.
        if (!Input.GetKeyDown("escape"))
        {
            escapekey = false;
        }

        // Either Enter key keeps the confirm latch closed, and it reopens only when neither went
        // down this frame. A button click is likewise reset here on the following call.
        if ((!Input.GetKeyDown("return")) && (!Input.GetKeyDown(KeyCode.KeypadEnter)))
        {
            returnkey = false;
        }
    }
}

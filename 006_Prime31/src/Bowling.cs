/*
 * Holds static bowling display state that other code shares: a GUI object reference, a flag that
 * starts as true, and a table from frame label strings to integers. The table's keys are the same
 * as the Frames member names, so calling ToString on a Frames value gives its key.
 */
using UnityEngine;
using System.Collections.Generic;

public static class Bowling
{
    /// <summary>
    /// Members run from 0 (f1) to 31 (Total), with three labels for each of frames 1 to 10, then
    /// f11_1 and Total.
    /// </summary>
    public enum Frames
    {
        f1,
        f1_1,
        f1_2,
        f2,
        f2_1,
        f2_2,
        f3,
        f3_1,
        f3_2,
        f4,
        f4_1,
        f4_2,
        f5,
        f5_1,
        f5_2,
        f6,
        f6_1,
        f6_2,
        f7,
        f7_1,
        f7_2,
        f8,
        f8_1,
        f8_2,
        f9,
        f9_1,
        f9_2,
        f10,
        f10_1,
        f10_2,
        f11_1,
        Total
    }

    public static GameObject GUIObject;

    public static bool UpdateGUINow = true;

    /// <summary>
    /// Every entry starts at -1.
    /// </summary>
    public static Dictionary<string, int> FrameLabels = new Dictionary<string, int>
    {
        {"f1", -1},
        {"f1_1", -1},
        {"f1_2", -1},
        {"f2", -1},
        {"f2_1", -1},
        {"f2_2", -1},
        {"f3", -1},
        {"f3_1", -1},
        {"f3_2", -1},
        {"f4", -1},
        {"f4_1", -1},
        {"f4_2", -1},
        {"f5", -1},
        {"f5_1", -1},
        {"f5_2", -1},
        {"f6", -1},
        {"f6_1", -1},
        {"f6_2", -1},
        {"f7", -1},
        {"f7_1", -1},
        {"f7_2", -1},
        {"f8", -1},
        {"f8_1", -1},
        {"f8_2", -1},
        {"f9", -1},
        {"f9_1", -1},
        {"f9_2", -1},
        {"f10", -1},
        {"f10_1", -1},
        {"f10_2", -1},
        {"f11_1", -1},
        {"Total", -1}
        
    };
}

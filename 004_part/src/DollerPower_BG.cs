/*
 * Collects coins from MTGlobals.Doller into the Doller_power profile value and counts a displayed
 * total up toward it, which serves as the race score until game over. Start zeroes both stores.
 * Each OnGUI call then drains MTGlobals.Doller and raises the target displaydollerfall. While
 * displayinfo is set, it steps displaydoller up and shrinks the pop scale back toward 40.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class DollerPower_BG : MonoBehaviour
{
    private int doller;
    private int dollerpower;
    /// <summary>
    /// displaydoller is the value shown as it counts up, and displaydollerfall is the target it
    /// climbs toward.
    /// </summary>
    private int displaydoller;
    private int displaydollerfall;
    private float wait;
    private int scale1;
    private int scale2;
    private bool scaleanimation;
    public Texture2D[] speedometertexture;
    public Texture2D speedometertexture1;
    public int temp3;
    public int temp4;
    public GUISkin guiskin;

    public DollerPower_BG()
    {
        scale1 = 40;
        scale2 = 40;
        temp3 = 500;
        temp4 = 500;
    }

    public virtual void Start()
    {
        MTGlobals.Doller = 0;
        ProfilePrefs.SetInt("Doller_power", 0);
    }

    public virtual void OnGUI()
    {
        doller = MTGlobals.Doller;
        dollerpower = ProfilePrefs.GetInt("Doller_power");
        // Only amounts above 1 are moved, so a value of 1 stays in MTGlobals.Doller. Moving coins
        // restarts the scale animation from 60.
        if (doller > 1) {
            MTGlobals.Doller = 0;
            dollerpower += doller;
            ProfilePrefs.SetInt("Doller_power", dollerpower);
            displaydollerfall = dollerpower;
            scaleanimation = true;
            scale1 = 60;
            scale2 = 60;
        }
        if (guiskin)
            GUI.skin = guiskin;
        if (MTGlobals.displayinfo != 0) {
            // wait grows at twice the real time rate, so it passes 0.05 after about 0.025 seconds
            // of frames. Each time it does, the shown count rises by one toward the target.
            wait += 2f * Time.deltaTime;
            if (!(wait <= 0.05f)) {
                wait = 0;
                if (displaydoller < displaydollerfall)
                    displaydoller = displaydoller + 1;
            }
            if (scaleanimation) {
                if (scale1 > 40)
                    scale1 = (int)(scale1 - 10 * Time.deltaTime);
                if (scale2 > 40)
                    scale2 = (int)(scale2 - 10 * Time.deltaTime);
            }
        }
        // Until the finish sets the race's score, the score is the coins shown.
        if (MTGlobals.gameover == 0)
            CurrentMiniGame.Score = displaydoller;
    }

    /// <summary>
    /// Joins the part at and above the hundreds, then the tens digit, then the units digit. For
    /// 345, num1 is 300, num2 is 40 and num3 is 5, so the result is "3" + "4" + "5" = "345".
    /// </summary>
    public virtual string convert(int score)
    {
        var num1 = score / 100 * 100;
        var num2 = Mathf.Abs(num1 - score)/10*10;
        var num3 = Mathf.Abs(num2 - Mathf.Abs(num1 - score));
        return RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(string.Empty, (num1 / 100)), string.Empty), num2/ 10), string.Empty), num3);
    }
}

/*
 * Holds game-wide state as static fields that other scripts read and write directly, so each
 * component shares one value without needing a reference to an instance. Pickups write the money,
 * booster and rocket fields. Trigger zones clear or set the rocket and slowdown fields. The
 * speedometer scripts write the pushed flags and read the display, speed and texture index fields.
 * Audio sources copy the master volume. No field is guarded, so the order in which scripts run
 * within a frame decides which write stands.
 */
using UnityEngine;

[System.Serializable]
public class MTGlobals : MonoBehaviour

{
   
    /// <summary>
    /// Set by the speedometer button while its inset is touched, and also set by the nitro button
    /// whenever nitro is pressed.
    /// </summary>
    [System.NonSerialized]
    static public bool speedometer_pushed;
	/// <summary>
	/// True only while a touch is down and the pointer lies inside the nitro inset.
	/// </summary>
	[System.NonSerialized]
	static public bool nitro_pushed;
	[System.NonSerialized]
	static public bool backward_pushed;

#region for save path
	[System.NonSerialized]
	static public int profilenumber = 1;

	[System.NonSerialized]
	static public int Lockkey = 1;

	[System.NonSerialized] static public int Terrain = 1;
	/// <summary>
	/// Money pickups set this and Dollerdisplay to 100 instead of adding to them.
	/// </summary>
	[System.NonSerialized]
	static public int Doller;
	[System.NonSerialized]
	static public int doller1;
	[System.NonSerialized]
	static public int doller2;
	[System.NonSerialized]static public string uni_NextLevel = "";
	[System.NonSerialized] static public float uni_check_x;
	[System.NonSerialized] static public float uni_check_y;
	[System.NonSerialized] static public float uni_check_z;
	[System.NonSerialized]	static public int checkpoint;
	[System.NonSerialized]	static public int PlayerStuck;
	[System.NonSerialized]	static public int PlayerStuck_camera;
	/// <summary>
	/// Rigidbody_Sleep props break only when this is above 80 at the moment a Car hits them.
	/// </summary>
	[System.NonSerialized]	static public float CarMotorspeed;
	[System.NonSerialized]	static public int reset;
	[System.NonSerialized]	static public int Startgame;
	[System.NonSerialized]	static public int cameratocar;
	[System.NonSerialized]	static public int startcarcontrol;
	[System.NonSerialized]	static public int carcontrol;
	[System.NonSerialized]	static public float carspeed;
	/// <summary>
	/// The main needle turns 1.5 degrees per unit of its absolute value, capped at 300 degrees.
	/// </summary>
	[System.NonSerialized]	static public  float uni_carspeed;
	
	/// <summary>
	/// The HUD scripts here draw their dials and needles only while this is nonzero.
	/// </summary>
	[System.NonSerialized]	static public int displayinfo;
	[System.NonSerialized]	static public int uni_carcolor_glass_red;
	[System.NonSerialized]	static public int uni_carcolor_glass_green;
	[System.NonSerialized]	static public int uni_carcolor_glass_blue;
	[System.NonSerialized]	static public int uni_carcolor_red;
	[System.NonSerialized]	static public int uni_carcolor_green;
	[System.NonSerialized]	static public int uni_carcolor_blue;
	[System.NonSerialized]	static public float uni_flames;
	[System.NonSerialized]	static public float uni_carStrips;
	[System.NonSerialized]	static public float uni_carnationalflag;
	[System.NonSerialized]	static public float uni_numbers;
	[System.NonSerialized]	static public float uni_Body;
	[System.NonSerialized]	static public int uni_camera_Blur;
	[System.NonSerialized]	static public int uni_postprocessing;
	[System.NonSerialized]	static public int Dollerdisplay;
	[System.NonSerialized]	static public int _1minbones;
	[System.NonSerialized]	static public int FinalEffects;
	/// <summary>
	/// Set to a booster pickup's powervalue; the nitro needle turns four degrees per unit.
	/// </summary>
	[System.NonSerialized]	static public float uni_PowerBoosters;
	/// <summary>
	/// Truncated to int and used as an index into the speedometer texture arrays, so it must stay
	/// within their length.
	/// </summary>
	[System.NonSerialized]	static public float uni_customspeedometer;
	/// <summary>
	/// Rocket pickups set it to their power, and RocketPowerReduse zones reset it to 0.
	/// </summary>
	[System.NonSerialized]	static public float uni_Powerexposion;
	/// <summary>
	/// Copied into audio volumes; the money pickup plays its clip at twice this value.
	/// </summary>
	[System.NonSerialized]	static public float uni_mastervolume;
	/// <summary>
	/// Slowdown zones set it to 1 when a car body enters and to 0 on any exit.
	/// </summary>
	[System.NonSerialized]	static public float carmotorspeed1;
	[System.NonSerialized]	public static float levelcompleted;
	[System.NonSerialized]	public static float Stop;
	[System.NonSerialized]	static public string uni_Level_threeplace = "";
	[System.NonSerialized]	static public string uni_Level_twoplace = "";
	[System.NonSerialized]	static public string uni_Level_oneplace = "";
	[System.NonSerialized]	static public float uni_qualitysetting;
	[System.NonSerialized]	static public int gameover;
	/// <summary>
	/// Power_Booster_Medal spawns a different medal when this equals 1, 2 or 3.
	/// </summary>
	[System.NonSerialized]	static public int playercoin;
	[System.NonSerialized]	static public int startgamecounter1;
	[System.NonSerialized]	static public int profilemenu;
[System.NonSerialized]	public static float selectWheels=1;
[System.NonSerialized]	public static int uni_Level_oneplace1;
[System.NonSerialized]	public static int uni_Level_twoplace1;
[System.NonSerialized]	public static int uni_Level_threeplace1;
[System.NonSerialized]	public static int uni_Level_Timer1;
[System.NonSerialized]	public static int uni_Level_Timer2;
[System.NonSerialized]	public static int uni_Level_Timer3;

#endregion
}

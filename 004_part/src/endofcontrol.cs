/*
 * Runs one timed race level. Start builds this level's storage keys, resets the shared MTGlobals
 * flags and applies the quality preset. Update advances a race clock while
 * MTGlobals.startgamecounter1 is nonzero, encodes it as minutes*100+seconds and compares it with
 * three medal thresholds set through the nex_time fields. The first car body to enter the trigger
 * ends the race: a time within the third threshold is stored through playerscores and convert,
 * pays dollars by medal and reports a win to CurrentMiniGame, and any other time reports a loss.
 * If the clock's minute count passes 59, Update ends the race itself, and FixedUpdate keeps the
 * game-over flags set once the race has ended.
 */
using UnityEngine;

[System.Serializable]

public class EndofControl : MonoBehaviour
{
	/// <summary>
	/// win and win1 are played together on a win; Lost is played on a loss from the trigger or on
	/// the time-out in Update.
	/// </summary>
	public AudioClip win;
	public AudioClip win1;
	public AudioClip Lost;

	private object nexlevel;
	public bool endofcontrol = true;
	/// <summary>
	/// oness stays true until the race ends; OnTriggerEnter acts only while it is true, and the
	/// time-out in Update clears it, so a later trigger does nothing.
	/// </summary>
	public bool oness = true;

	private string time3;
	private string time2;
	private string time1;

	public AudioClip timersound;
	public AudioClip timersound1;
	/// <summary>
	/// Each of the two timer clips plays only while its flag is set; playing clears the flag, and
	/// the shared playsoundtimer sets it again.
	/// </summary>
	private bool playsound = true;
	private bool playsound1 = true;  
	private int checktime;
	private int checktime1;

	/// <summary>
	/// playtimesound and playtimesound1 both add to this one accumulator, so calls to either method
	/// bring both closer to re-arming.
	/// </summary>
	private float playsoundtimer;
	private int playsoundcount;
	
	/// <summary>
	/// These make rankingdisplay play timersound1 once per lost medal: ones goes with rank3, twos
	/// with rank2 and threes with rank1.
	/// </summary>
	private bool ones = true;
	private bool twos = true;
	private bool threes = true;
                
	private float waitloop;
	private float waitloop1;

	public Camera Screencamera;    
	public CameraFollowing Screencamera1;
	
	public int temp4;

	public Texture2D[] backgroundimage4;
	public Texture2D backgroundimage3;
	public Texture2D[] backgroundimage5;
	public Texture2D backgroundimage6;    
	
	/// <summary>
	/// arrow bounces this value between 1 and 98; the roll flag is true while it counts down.
	/// </summary>
	private int backgoundimageroll4;
	private bool backgoundimageroll4roll = true;
	
	private int mainmenuarrow;
	private int mainmenuarrow1;
	private float arrowdelay = 0.01f;
	
	public int pos1;
	public int pos2;
	public int pos3;
	public int pos4;

	public Texture2D backgroundimage1;
	public Texture2D[] backtomainmenu;
	public Texture2D[] restart;
	public Texture2D[] nextlevel;
	public Texture2D[] Continue;

	public GUISkin button;

	private bool downkey;
	private bool upkey;

	private int mainmenuselectionitem;
	private int mainmenuselectionitem1;
	private int mainmenuselectionitemroll;
	private int mainmenuselectionitemroll1;

	private int backtomainmenubutton;

	private bool entername = true;
	public Texture2D excapebackgroundmenu;

	private bool returnkey;

	private int entercount;

	private int[] score = new int[5];
	private string[] Menu1 = new string[] {"Continue", "Restart", "Back To MainMenu", string.Empty, string.Empty};
	private string[] Menu2 = new string[] {"Next Level", "Restart", "Back To MainMenu", string.Empty, string.Empty};
	private string[] Menu3 = new string[] {"Restart", "Back To MainMenu", string.Empty, string.Empty}; 

	private string playernametemp1; 
	private string playernametemp2; 


	private bool enableranking = true;

	/// <summary>
	/// 1 while the clock is at or under the first threshold, rising to 4 once it is past the third;
	/// playerscores reuses it to carry the rank of an entry it pushes down.
	/// </summary>
	public int medal = 1;
	/// <summary>
	/// Copied from medal at the end of each Update, so OnTriggerEnter can still pay by the race's
	/// own medal after playerscores has overwritten medal.
	/// </summary>
	private int tempmedal = 1;
    private string displaytime;
	public Texture2D[] LevelAccomplished;

	/// <summary>
	/// 0 while the time is within the third threshold and 1 past it; OnTriggerEnter copies it to
	/// MTGlobals.levelcompleted and treats 0 as a win.
	/// </summary>
	public int levelcompleted;

	private int playersrank;
	private int tempplayersrank;
	private int players1rank = 3;
	private int players2rank = 3;
	private int players3rank = 3;
	private int players4rank = 3;
	private int players5rank = 3;
	public  bool pressedEsc = false;

	private bool keyboardreset = true;
	public  float temp1 = 30; 
	public  float temp2 = 30; 
	/// <summary>
	/// Minutes of the race clock; it counts up each time gametime wraps.
	/// </summary>
	public int gametimemintes;
	public int gametimemintes1;
	private int gametimemintes2;
	private int gametimemintes3;

	public bool counter = false;
	private bool startcounter = true;

	private bool pressedEsc1;
	private bool pressedEsc2;

	public Texture2D escapebar;
	public Texture2D background1;

	public int gametime = 0;
	/// <summary>
	/// Lets playerscores handle slot one only while it is true; it is cleared once the time has
	/// been placed in slot one or passed on to the slots below.
	/// </summary>
	public bool temp = true;
	/// <summary>
	/// Fractional race clock; gametime is its whole part, reset together with it when a minute
	/// rolls over.
	/// </summary>
	public float gametime1 = 0;

	private bool disableescape;
	public GUISkin guiskin;
	public bool startgame;
	public bool displayinfo;

	public GUISkin ski;
	public GUISkin ski1; 
	public GUISkin ski2;

	private bool customizeleft;
	private bool customizeright;

	private int menubutton1 = 135;
	private int menubutton2 = 185;
	private int menubutton3 = 235;

	public float timercal ;

	/// <summary>
	/// Each flag is true while that medal can still be earned; Update clears it once the clock
	/// passes the matching threshold, and rankingdisplay then hides that medal.
	/// </summary>
	private bool rank1 = true;
	private bool rank2 = true;
	private bool rank3 = true;

	/// <summary>
	/// Per-level storage keys built in Start: playerN holds the time as an int, and the name, rank
	/// and score keys hold the player name, the medal and the formatted time of the same slot.
	/// </summary>
	private string player1;
    private string player2;
	private string player3;
	private string player4;
	private string player5;                            

	private string player1name;
    private string player2name;
	private string player3name;
	private string player4name;
	private string player5name;   

	private string player1rank;
    private string player2rank;
	private string player3rank;
	private string player4rank;
	private string player5rank;   

	private string player1score;
    private string player2score;
	private string player3score;
	private string player4score;
	private string player5score;   

   	private bool fail = true;
	private int playerrank;

	/// <summary>
	/// The race time as minutes*100+seconds. playerscores overwrites it as it pushes entries down,
	/// so playerscorerank keeps the race's own value for convert.
	/// </summary>
	private int playerscore = 0;
	private int playerscorerank = 0;
	private string playername = "Player's Name";
    
	private bool onestimestart = true;
	public Texture2D[] coins;
	private int playerdoller;
	/// <summary>
	/// Makes sure the dollar reward is paid only once per race.
	/// </summary>
	private bool dollerones = true;
	public Texture2D dollarBG;
	/// <summary>
	/// Set once the race has ended; FixedUpdate then forces the game-over flags on every physics
	/// step.
	/// </summary>
	private bool endthegame = false;
	public string nex_time1_string = "";
	public string nex_time2_string = "";
	public string nex_time3_string = "";
	public float nex_time1_timer;
	public float nex_time2_timer;
	public float nex_time3_timer;
	/// <summary>
	/// Medal thresholds in the same minutes*100+seconds form as playerscorerank, e.g. 130 stands
	/// for 1:30; the _timer fields mark where each warning-sound window starts, and the _string
	/// fields are the labels rankingdisplay shows.
	/// </summary>
	public float nex_time1;
	public float nex_time2;	
	public float nex_time3; 	
	public string nextlevelname = "";		
	public AudioClip buttonsound;
	public bool restartlevel = true;
	
	private bool playerscoresones = true; 
	private string formText = "";
	private Rect textrect = new  Rect(10, 150, 500, 500);
	public string URL = "www.youwebsite.com/servercode.php";
	public  WWWForm form;
	private bool siteconnect = true;
	public Vector2 scrollViewVector = Vector2.zero;
	public string tablename = "";
    public Texture mousecursor;
	

	public virtual void Start ()
	{     
		form = new WWWForm();
		// Every key is prefixed with the loaded level's name, so each level keeps its own
		// five-slot table.
		player1 = Application.loadedLevelName+"_Player1";
        player2 = Application.loadedLevelName+"_Player2";
		player3 = Application.loadedLevelName+"_Player3";
		player4 = Application.loadedLevelName+"_Player4";
		player5 = Application.loadedLevelName+"_Player5";
  
		player1name = Application.loadedLevelName+"_Player1name"; 
        player2name = Application.loadedLevelName+"_Player2name"; 
		player3name = Application.loadedLevelName+"_Player3name"; 
		player4name = Application.loadedLevelName+"_Player4name"; 
		player5name = Application.loadedLevelName+"_Player5name"; 
		
		player1rank =  Application.loadedLevelName+"_Player1rank";
        player2rank =  Application.loadedLevelName+"_Player2rank"; 
		player3rank =  Application.loadedLevelName+"_Player3rank";
		player4rank =  Application.loadedLevelName+"_Player4rank";
		player5rank =  Application.loadedLevelName+"_Player5rank";
   
		player1score = Application.loadedLevelName+"_Player1score";
        player2score = Application.loadedLevelName+"_Player2score";
		player3score = Application.loadedLevelName+"_Player3score";
		player4score = Application.loadedLevelName+"_Player4score";
		player5score = Application.loadedLevelName+"_Player5score";     
     
    	// The dollar balance is kept under the current player's name plus the profile number plus
    	// "Dollar"; OnTriggerEnter writes the new balance back under the same key.
    	playerdoller = ProfilePrefs.GetInt(ProfilePrefs.GetString("CurrentPlayerName")+MTGlobals.profilenumber+"Dollar");

     	MTGlobals.gameover = 0;
     	MTGlobals.playercoin = 0;         
        MTGlobals.carmotorspeed1 = 0;
		MTGlobals.levelcompleted = 0;
		MTGlobals.carcontrol = 0;
		MTGlobals.Stop = 0;    
		MTGlobals.startgamecounter1 = 0;
		MTGlobals.checkpoint = 0;
		MTGlobals.Startgame = 0;
		MTGlobals.Lockkey = 1;
		MTGlobals.FinalEffects = 0;        
       
	   
		// Indices 0 to 5 pick the presets from Fastest to Fantastic; any other value leaves the
		// current quality level as it is.
		if (MTGlobals.uni_qualitysetting == 0) QualitySettings.currentLevel = QualityLevel.Fastest;
		if (MTGlobals.uni_qualitysetting == 1) QualitySettings.currentLevel = QualityLevel.Fast;
         
		if (MTGlobals.uni_qualitysetting == 2) QualitySettings.currentLevel = QualityLevel.Simple;       
		if (MTGlobals.uni_qualitysetting == 3) QualitySettings.currentLevel = QualityLevel.Good;           
		if (MTGlobals.uni_qualitysetting == 4) QualitySettings.currentLevel = QualityLevel.Beautiful;          
       
		if (MTGlobals.uni_qualitysetting == 5) QualitySettings.currentLevel = QualityLevel.Fantastic;   

		MTGlobals.uni_PowerBoosters = 0;        
	   
        MTGlobals.uni_Powerexposion = 0;
        players1rank = ProfilePrefs.GetInt(player1rank);
        players2rank = ProfilePrefs.GetInt(player2rank);
		players3rank = ProfilePrefs.GetInt(player3rank);
		players4rank = ProfilePrefs.GetInt(player4rank);
		players5rank = ProfilePrefs.GetInt(player5rank);

     	MTGlobals.PlayerStuck = 0;
     	MTGlobals.PlayerStuck_camera = 0;
    	MTGlobals.reset = 0;

		// Update recomputes this from the clock on its first frame.
		levelcompleted = 1;
		MTGlobals.uni_NextLevel = nextlevelname;  

		audio.volume = MTGlobals.uni_mastervolume;	
       	MTGlobals.profilemenu = 0;

		

	}


	public virtual void FixedUpdate ()
	{
		timercal = Time.deltaTime * 200;

		audio.volume = MTGlobals.uni_mastervolume;	
	
		// Repeated on every physics step, so if any of these flags is set back elsewhere after the
		// race ends, it returns to the game-over state.
		if (endthegame)
		{
			MTGlobals.gameover = 1;
			MTGlobals.carcontrol = 1;
			MTGlobals.displayinfo = 0;
			MTGlobals.startgamecounter1 = 0;        
		
		}

	}

	public virtual void Update ()
	{

		// The thresholds are republished every frame, truncated to int, so the comparisons below
		// and rankingdisplay always see the current inspector values.
		MTGlobals.uni_Level_threeplace = nex_time3_string;
		MTGlobals.uni_Level_twoplace = nex_time2_string;
		MTGlobals.uni_Level_oneplace = nex_time1_string;

		MTGlobals.uni_Level_oneplace1 = (int)nex_time1;
		MTGlobals.uni_Level_twoplace1 = (int)nex_time2; 
		MTGlobals.uni_Level_threeplace1 = (int)nex_time3; 
		
		MTGlobals.uni_Level_Timer1 = (int)nex_time1_timer;
		MTGlobals.uni_Level_Timer2 = (int)nex_time2_timer;
		MTGlobals.uni_Level_Timer3 = (int)nex_time3_timer;
		
		MTGlobals.uni_NextLevel = nextlevelname;
		
		if (Input.GetKeyDown("escape")|| Input.GetKeyDown("p"))
        if(!disableescape)
      	{              
		}
	
		if (MTGlobals.startgamecounter1 != 0)
		{
	 		// 200*dt/100 equals 2*dt, so the clock gains two units per real second; at 60 fps each
	 		// frame adds about 0.033.
	 		gametime1 += 200 * Time.deltaTime/100;
		    gametime = (int)gametime1;  
			CurrentMiniGame.TimeLeft += 200 * Time.deltaTime/100;
            
			// Time-out: this ends the race like the finish trigger does, but with
			// MTGlobals.levelcompleted set to 1 and without touching CurrentMiniGame. Zeroing
			// startgamecounter1 stops this whole block, so it runs only once.
			if (gametimemintes > 59)
			{
				endthegame = true;
				pressedEsc2 = true;
                disableescape =true;

				startcounter = false;
				counter = false;
				MTGlobals.levelcompleted = 1;
				MTGlobals.gameover = 1;
				MTGlobals.carcontrol = 1;
				MTGlobals.displayinfo = 0;
				MTGlobals.startgamecounter1 = 0;
				oness = false;            
				MTGlobals.gameover = 1;
				MTGlobals.carcontrol = 1;

            
			audio.PlayOneShot(Lost);

			}

			// When the whole part reaches 59, both seconds values go back to 0 and a minute is
			// added, so the seconds part that is shown and scored runs from 0 to 58.
			if (gametime > 58)
			{ 
				gametime = 0;
				gametime1 = 0;          
				gametimemintes++;
			}

			if (gametime > 99) pressedEsc1 = true;

			// Example: 2 minutes and 35 gives 235.
			playerscore = (gametimemintes*100)+gametime;
			playerscorerank = (gametimemintes*100)+gametime;
		}
	
		// The warning sounds while the time is above a marker and less than 10 past it; for marker
		// 120 that is 121 to 129, about 4.5 real seconds at two units per second.
		if (playerscorerank > MTGlobals.uni_Level_Timer1 && playerscorerank < MTGlobals.uni_Level_Timer1 + 10) playtimesound();
		if (playerscorerank > MTGlobals.uni_Level_Timer2 && playerscorerank < MTGlobals.uni_Level_Timer2 + 10) playtimesound();
		if (playerscorerank > MTGlobals.uni_Level_Timer3 && playerscorerank < MTGlobals.uni_Level_Timer3 + 10) playtimesound();

		// Thresholds checked in order. Example with thresholds 100, 130 and 160: a time of 145
		// clears rank1 and rank2 and gives medal 3 with levelcompleted 0; a time of 170 gives
		// medal 4 with levelcompleted 1. A time equal to a threshold still counts as within it.
		if (playerscorerank > MTGlobals.uni_Level_oneplace1)
		{
			rank1 = false;
			medal = 2;
			levelcompleted = 1;
			if (playerscorerank > MTGlobals.uni_Level_twoplace1)
			{
				rank2 = false;
				medal = 3;
				levelcompleted = 1;
				if (playerscorerank > MTGlobals.uni_Level_threeplace1)
				{
					rank3 = false;
					medal = 4;
					levelcompleted = 1;
				} 
				else
				{
					rank3 = true;
					medal = 3;
					levelcompleted = 0;
				}

			} 
			else 
			{
				rank2 = true;
				rank3 = true;
				medal = 2;
				levelcompleted = 0;
			}
		}
		else 
		{
			rank1 = true;
			rank2 = true;
			rank3 = true;
			medal = 1;
			levelcompleted = 0;
		}

	
		tempmedal = medal;

	}

  	public virtual void playerscores()
	{

	    // Every slot's name, rank and score is read before anything is written, so moving slot k's
	    // entry into slot k+1 uses the values as they were at the start.
	    string player1nametemp = ProfilePrefs.GetString(player1name);        
		string player2nametemp = ProfilePrefs.GetString(player2name);
		string player3nametemp = ProfilePrefs.GetString(player3name);
		string player4nametemp = ProfilePrefs.GetString(player4name);
		string player5nametemp = ProfilePrefs.GetString(player5name);

        int player1ranktemp = ProfilePrefs.GetInt(player1rank);        
		int player2ranktemp = ProfilePrefs.GetInt(player2rank);
		int player3ranktemp = ProfilePrefs.GetInt(player3rank);
		int player4ranktemp = ProfilePrefs.GetInt(player4rank);
		int player5ranktemp = ProfilePrefs.GetInt(player5rank);

		string player1scoretemp = ProfilePrefs.GetString(player1score);        
		string player2scoretemp = ProfilePrefs.GetString(player2score);
		string player3scoretemp = ProfilePrefs.GetString(player3score);
		string player4scoretemp = ProfilePrefs.GetString(player4score);
		string player5scoretemp = ProfilePrefs.GetString(player5score);
        		
		// Each checkX flag means a time, either the race's own or one pushed out of the slot
		// above, still needs a place in that slot or further down.
		bool checksecond = false;
		// A stored 0 counts as an empty slot and takes the carried time. enableranking starts true
		// and is cleared by the first placement, so playerrank records only the slot the race's
		// own time took.
		if (ProfilePrefs.GetInt(player1) == 0 && temp)
		{              		
			ProfilePrefs.SetInt(player1,playerscore);
			temp = false;
			ProfilePrefs.SetInt(player1rank,medal);
			if (!enableranking) player1nametemp = ProfilePrefs.GetString(player1name);
		    if (enableranking)
		    {
     			playerrank = 1;
				enableranking = false;
		    }
		}
		#region player1           
		else if (playerscore < ProfilePrefs.GetInt(player1) && temp)
		{
			temp4 = ProfilePrefs.GetInt(player1);    
			ProfilePrefs.SetInt(player1,playerscore);
			playerscore = temp4;  
			temp = false;
			checksecond = true;
		
            tempplayersrank = ProfilePrefs.GetInt(player1rank);       
            ProfilePrefs.SetInt(player1rank,medal);  
            medal = tempplayersrank;              
              
            if(enableranking) {playerrank = 1; enableranking = false;} 
				
		}

		else 
		if (playerscore > ProfilePrefs.GetInt(player1) ||  playerscore == ProfilePrefs.GetInt(player1))
		{
			if (temp)
			{
				checksecond = true;
				temp = false; 
			}
		}

		bool checkthird = false;
		// When the time arriving here was pushed down (enableranking already false), slot one's
		// old name, rank and score move in with it; afterwards the rank is set to medal, which
		// then holds that entry's rank.
		if (ProfilePrefs.GetInt(player2) == 0 && checksecond != false)
		{							                                          
			ProfilePrefs.SetInt(player2,playerscore);
			if (!enableranking)
			{
			ProfilePrefs.SetString(player2name,player1nametemp);
			ProfilePrefs.SetInt(player2rank,player1ranktemp);
			ProfilePrefs.SetString(player2score,player1scoretemp);
			}
			checksecond = false;
		    ProfilePrefs.SetInt(player2rank,medal);
			if(enableranking) {playerrank = 2; enableranking = false;} 
		}
		else
		if (playerscore < ProfilePrefs.GetInt(player2) && checksecond != false)
		{             
			temp4 = ProfilePrefs.GetInt(player2);                 
			ProfilePrefs.SetInt(player2,playerscore);                 
			ProfilePrefs.SetString(player2name,player1nametemp);
			playerscore = temp4;
            tempplayersrank = ProfilePrefs.GetInt(player2rank);       
            ProfilePrefs.SetInt(player2rank,medal);  
            medal = tempplayersrank; 
            ProfilePrefs.SetString(player2name,player1nametemp);
			ProfilePrefs.SetString(player2score,player1scoretemp);
			checksecond = false;   
			checkthird = true;
			if(enableranking) {playerrank = 2; enableranking = false;}                            
		}
		else 
		if (playerscore > ProfilePrefs.GetInt(player2) || playerscore == ProfilePrefs.GetInt(player2))
		{
			if (checksecond) checkthird = true;
		}

		#endregion

		bool checkfourth = false;
		// Slot three repeats the slot-two steps using slot two's snapshots, except that the medal
		// is written before the moved-down rank, so a pushed-down entry keeps the rank it had in
		// slot two.
		if (ProfilePrefs.GetInt(player3) == 0 && checkthird != false)
		{                        
			ProfilePrefs.SetInt(player3,playerscore);
			checkthird = false;
            ProfilePrefs.SetInt(player3rank,medal);
			if (!enableranking)
			{
                    ProfilePrefs.SetString(player3name,player2nametemp);
					ProfilePrefs.SetInt(player3rank,player2ranktemp);
			 		ProfilePrefs.SetString(player3score,player2scoretemp);
			}
			if(enableranking) {playerrank = 3; enableranking = false;} 
		}
		else
		if (playerscore < ProfilePrefs.GetInt(player3) && checkthird != false)
		{             
			temp4 = ProfilePrefs.GetInt(player3);                 
			ProfilePrefs.SetInt(player3,playerscore);                 
			ProfilePrefs.SetString(player3name,player2nametemp);
			playerscore = temp4;
            tempplayersrank = ProfilePrefs.GetInt(player3rank);       
            ProfilePrefs.SetInt(player3rank,medal);  
            medal = tempplayersrank; 
			ProfilePrefs.SetString(player3name,player2nametemp);
			ProfilePrefs.SetString(player3score,player2scoretemp);
			checkthird = false;            
            checkfourth = true;
	   
			if(enableranking) {playerrank = 3; enableranking = false;} 
		}
		else 
		if (playerscore > ProfilePrefs.GetInt(player3) || playerscore == ProfilePrefs.GetInt(player3))
		{
			if (checkthird) checkfourth = true;
		}				

		bool checkfifth = false;
		// Slot four follows the same pattern using slot three's snapshots.
		if (ProfilePrefs.GetInt(player4) == 0 && checkfourth != false)
		{                        
			ProfilePrefs.SetInt(player4,playerscore);
			checkfourth = false;
            ProfilePrefs.SetInt(player4rank,medal);
			if (!enableranking)
			{
                    ProfilePrefs.SetString(player4name,player3nametemp);
					ProfilePrefs.SetInt(player4rank,player3ranktemp);
			 		ProfilePrefs.SetString(player4score,player3scoretemp);
			 }
			if(enableranking) {playerrank = 4; enableranking = false;} 
		}
		else
		if (playerscore < ProfilePrefs.GetInt(player4) && checkfourth != false)
		{             
			temp4 = ProfilePrefs.GetInt(player4);                 
			ProfilePrefs.SetInt(player4,playerscore);                 
			ProfilePrefs.SetString(player4name,player3nametemp);
			playerscore = temp4;
            tempplayersrank = ProfilePrefs.GetInt(player4rank);       
            ProfilePrefs.SetInt(player4rank,medal);  
            medal = tempplayersrank; 
			ProfilePrefs.SetString(player4name,player3nametemp);
			ProfilePrefs.SetString(player4score,player3scoretemp);
			checkfourth = false;
            checkfifth = true;
            if(enableranking) {playerrank = 4; enableranking = false;} 
		}
		else 
		if (playerscore > ProfilePrefs.GetInt(player4) || playerscore == ProfilePrefs.GetInt(player4))
		{
			if (checkfourth) checkfifth = true;
		}

		if (ProfilePrefs.GetInt(player5) == 0 && checkfifth != false)
		{                        
			ProfilePrefs.SetInt(player5,playerscore);
			temp = false;
            ProfilePrefs.SetInt(player5rank,medal);
			if(!enableranking){
			ProfilePrefs.SetString(player5name,player4nametemp);
			ProfilePrefs.SetInt(player5rank,player4ranktemp);
			ProfilePrefs.SetString(player5score,player4scoretemp);
			}
			if(enableranking) {playerrank = 5; enableranking = false;} 
		}
		else
		if (playerscore < ProfilePrefs.GetInt(player5) && checkfifth != false)
		{             
			temp4 = ProfilePrefs.GetInt(player5);                 
			ProfilePrefs.SetInt(player5,playerscore);                 
			ProfilePrefs.SetString(player5name,player4nametemp);
			playerscore = temp4;
            tempplayersrank = ProfilePrefs.GetInt(player5rank);       
            ProfilePrefs.SetInt(player5rank,medal);  
            medal = tempplayersrank; 
			ProfilePrefs.SetString(player5name,player4nametemp);
			ProfilePrefs.SetString(player5score,player4scoretemp);
			temp = true;
            if(enableranking) {playerrank = 5; enableranking = false;} 
					
		}

	}
        

	#region OnGUI
	public virtual void OnGUI ()
	{             
        
        Vector3 mousePos = Input.mousePosition;
        Rect pos = new Rect(mousePos.x, Screen.height - mousePos.y, mousecursor.width/2, mousecursor.height/2);
	
		 if (guiskin)
    	GUI.skin = guiskin; else  Debug.Log("StartMenuGUI : GUI Skin object Missing!");
		if(!pressedEsc)
		GUI.skin = guiskin;
		
		//Timer Format
		if (gametime > 9)  time3 = string.Empty+gametime;
		else time3 = "0"+gametime;

		if (gametimemintes > 9)  time2 = string.Empty+gametimemintes;
		else time2 = "0"+gametimemintes;

    	displaytime = (time2+":"+time3);
		//Timer Format Ends			         

		GUI.skin = button;
		
		if(MTGlobals.displayinfo != 0){
		}

		if(MTGlobals.PlayerStuck != 1 && MTGlobals.reset == 1){
		}
	}
	#endregion

  	/// <summary>
  	/// Turns a minutes*100+seconds value back into "MM:SS". min keeps the hundreds and sec the last
  	/// two digits, so 235 gives "02:35" and 1207 gives "12:07". The sign is dropped by Abs.
  	/// </summary>
  	public virtual string convert(int score)
	{
		string r;
		string r1;

  		int b = score / 10000 * 10000 ;
		int min = Mathf.Abs(score) / 100 * 100;
   		int sec = Mathf.Abs(min - Mathf.Abs(score));
    
		if (sec<10) r1 = "0"+sec;
		else
   		r1 = string.Empty+sec;
		if (min/100<10)	r = "0" + (int)min/100 + ":"+ r1 ;
   		else r = string.Empty+ (int)min/100 + ":"+ r1 ;

        return r;

	}

	public virtual void playtimesound()
	{
    	// Sounds only before the game is over, and also raises the glow intensity of the
    	// GlowEffect found by name on Screencamera.
    	if (playsound && MTGlobals.gameover == 0)
		{
      	AudioSource.PlayClipAtPoint(timersound,transform.position,MTGlobals.uni_mastervolume);
      	playsound = false;

      	GlowEffect gzz = (GlowEffect)Screencamera.GetComponent("GlowEffect");
	 	gzz.glowIntensity = 2f;
		}

	  	// Each call adds 2*deltaTime, so after about one second of calls the sum passes 2 and
	  	// re-arms the clip; while a warning window lasts, the clip can repeat roughly once a
	  	// second.
	  	playsoundtimer += 2 * Time.deltaTime;

		if (playsoundtimer > 2)
		{
	  	playsoundtimer = 0;
      	playsound = true;
		}

	}

	
	
  	public virtual void playtimesound1()
	{
    	// Same as playtimesound but without the game-over check or the glow, and it uses the same
    	// shared accumulator.
    	if (playsound1)
		{  
       	AudioSource.PlayClipAtPoint(timersound1,transform.position,MTGlobals.uni_mastervolume);
       	playsound1 = false;
		}
	 	playsoundtimer += 2 * Time.deltaTime;

		if (playsoundtimer > 2)
		{
	  	playsoundtimer = 0;
	  	playsound1 = true;
		}

	}

	public virtual void arrow()
	{   
		float delay = 0f;
		int delayCreep = 0;
     
		// Every preset sets delay and delayCreep to 0, so both wait checks always pass and each
		// step is exactly 1.
		if (MTGlobals.uni_qualitysetting == 0) {delay = 0; delayCreep = 0;}
		if (MTGlobals.uni_qualitysetting == 1) {delay = 0; delayCreep = 0;}         
		if (MTGlobals.uni_qualitysetting == 2) {delay = 0; delayCreep = 0;}       
		if (MTGlobals.uni_qualitysetting == 3) {delay = 0; delayCreep = 0;}           
		if (MTGlobals.uni_qualitysetting == 4) {delay = 0; delayCreep = 0;}          
		if (MTGlobals.uni_qualitysetting == 5) {delay = 0; delayCreep = 0;}               
   
		if(waitloop < delay)
		waitloop += 0.1f;
		if(waitloop1 < delay)
		waitloop1 += 0.1f;

		// Trace: starting from 0, the value counts up by one per call to 98, which sets the roll
		// flag and clamps it; it then counts down to 0, the flag clears, and the last block lifts
		// it back to 1 in the same call, so it keeps bouncing between 1 and 98.
		if(backgoundimageroll4 <= 98 && backgoundimageroll4roll && backgoundimageroll4 > 0 && waitloop >=delay)
		{
			waitloop=
				0;
			backgoundimageroll4 -= 1 + delayCreep;
		}
		
		if (backgoundimageroll4 <= 1)
			backgoundimageroll4roll = false;
		
		if (backgoundimageroll4 >= 98)
		{
			backgoundimageroll4roll = true;
			backgoundimageroll4 = 98;
		}

		if(backgoundimageroll4 >= 0 && backgoundimageroll4roll == false  && waitloop1 >=delay)
		{    
			waitloop1=0;
			backgoundimageroll4 += 1 + delayCreep;
		}


	}

	public virtual void rankingdisplay()
	{                                        


		// Medal textures coins[3], coins[2] and coins[1] go with the third, second and first
		// thresholds, and each is drawn only while that medal can still be earned.
		if (rank3)
			GUI.Label (new Rect(Screen.width/30f+70,Screen.height-150,300,150),coins[3]);
		if (rank2)
			GUI.Label (new Rect(Screen.width/30f+190,Screen.height-150,300,150),coins[2]);		
		if (rank1)
			GUI.Label (new Rect(Screen.width/30f+310,Screen.height-150,300,150),coins[1]);
  		if (rank3)	GUI.Label (new Rect(Screen.width/30f+120,Screen.height-28,500,500),MTGlobals.uni_Level_threeplace);      
    	if (rank2)	GUI.Label (new Rect(Screen.width/30f+240,Screen.height-28,500,500),MTGlobals.uni_Level_twoplace);
    	if (rank1)	GUI.Label (new Rect(Screen.width/30f+365,Screen.height-28,500,500),MTGlobals.uni_Level_oneplace);	                                        			
		// Setting playsound1 back to true right after the call lets another medal lost in the same
		// frame play its clip as well.
		if (!rank3 && ones){playtimesound1();playsound1 = true;ones = false;}
		if (!rank2 && twos){playtimesound1();playsound1 = true;twos = false;}
		if (!rank1 && threes){playtimesound1();playsound1 = true;threes = false;}

	}
	
       
 	public virtual void OnTriggerEnter (Collider other )
	{
	// The component is looked up on the entering object; hit is true only for colliders that carry
	// a carbody.
	carbody hit  = (carbody)other.gameObject.GetComponent( typeof (carbody));
    audio.volume = MTGlobals.uni_mastervolume;	
	
	if (hit && oness)
	{       
		endthegame = true;
		pressedEsc2 = true;
	    disableescape =true;
	    startcounter = false;
		counter = false;
		// 0 here means the time was within the third threshold, which is the win branch below.
		MTGlobals.levelcompleted = levelcompleted;
		MTGlobals.gameover = 1;
		MTGlobals.carcontrol = 1;
		MTGlobals.displayinfo = 0;
		MTGlobals.startgamecounter1 = 0;
		oness = false;
		
      	if (MTGlobals.levelcompleted == 0)
      	{
        endthegame = true;
		pressedEsc2 = true;
	    disableescape =true;
	    startcounter = false;
		counter = false;
        // Marks the next level as unlocked for this player and profile by storing 1 under a key
        // built from the player name, the next level's name and the profile number.
        ProfilePrefs.SetInt(ProfilePrefs.GetString("CurrentPlayerName")+"_"+MTGlobals.uni_NextLevel+ MTGlobals.profilenumber,1);           
        // A won race's time goes into the level's TopFive table; the slot it landed in shows that time and the player's name.
        playerscores();
        // playerrank stays 0 when the time ranked below all five stored entries, so nothing is
        // written; values 1 to 5 index the key arrays.
        if (playerrank > 0)
        {
            ProfilePrefs.SetString(new[] {player1score,player2score,player3score,player4score,player5score}[playerrank-1],convert(playerscorerank));
            ProfilePrefs.SetString(new[] {player1name,player2name,player3name,player4name,player5name}[playerrank-1],ProfilePrefs.GetString("CurrentPlayerName"));
        }
            // Pays the stored "Doller_power" amount plus 300, 200 or 100 for medal 1, 2 or 3;
            // medal 4 never reaches this branch. Example: a balance of 500, a power of 50 and
            // medal 2 give 750.
            if (dollerones)
            {
            dollerones = false;
            playerdoller = playerdoller+ ProfilePrefs.GetInt("Doller_power");
            if (tempmedal == 1) playerdoller = playerdoller + 300;
     	    if (tempmedal == 2) playerdoller = playerdoller + 200;
    	    if (tempmedal == 3) playerdoller = playerdoller + 100;

            ProfilePrefs.SetInt(ProfilePrefs.GetString("CurrentPlayerName")+MTGlobals.profilenumber+"Dollar",playerdoller);
            }                                                                
       	Screencamera1.cameraplayanimation = true;
            audio.PlayOneShot(win);
            audio.PlayOneShot(win1);
		MTGlobals.FinalEffects = 1;
        CurrentMiniGame.Won = true;
      	}
      	else
      	{
        endthegame = true;
		pressedEsc2 = true;
	    disableescape =true;
	    startcounter = false;
		counter = false;
		MTGlobals.gameover = 1;
		MTGlobals.carcontrol = 1;
        CurrentMiniGame.Won = false;		
        audio.PlayOneShot(Lost);
      	}                 
        // The dollar balance is reported as the score in both branches; on a loss it is the
        // balance read in Start.
        CurrentMiniGame.Score = playerdoller;
        CurrentMiniGame.Finished = true;
	}

    }

}

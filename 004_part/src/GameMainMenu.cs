/*
 * Runs a Unity main-menu scene. Start loads profile, display, volume and car settings from
 * ProfilePrefs and MTGlobals. FixedUpdate turns menu flags into one-shot animations and camera
 * offsets, and LateUpdate orbits the camera around target using those offsets. OnGUI draws the
 * backdrop and dispatches on the MainMenuState string to the current screen. Shared fields such as
 * b, height, levelselection, setup and customizeanimation carry state between the GUI pass and the
 * per-frame updates. While activation is true, OnGUI shows an activation form instead; submitting
 * it starts the getinfo coroutine, and the reply stored in formText decides whether activation
 * clears.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using UnityEngine;

[System.Serializable]
public partial class GameMainMenu : MTBaseFeatures 
{
	
    public Transform target;
    /// <summary>
    /// Selects which LateUpdate branch positions the camera; only 1 and 2 are handled, and any
    /// other value leaves the camera where it is.
    /// </summary>
    int changecameratarget=1;
    public float distance = 10.0f;
    public float height = 5.0f;
	public GUISkin guiskin;
	public GUISkin button;
    public float heightDamping = 2.0f;
    public float rotationDamping = 3.0f;
	
	public float a=0;
	/// <summary>
	/// b is a yaw offset in degrees added to the fixed yaw of 300 in LateUpdate; FixedUpdate
	/// advances it while customizeanimation is set and winds it back afterwards.
	/// </summary>
	public float b=0;
	
	int carnumbers;
	bool vinylsmenu=true;
	int selectionGridInt; 
	int selectionFlame;
	int selectionstripe; 
	int selectionnationalflag;
	int selectionBody;
	public int cameramove=1;
	
	int temp6=55;
	int temp5=46;
	public bool instructionmenudisplay=true;	
	public Texture2D Enterkey;
	public Texture2D Enterkey1;
	public Texture2D Esckey;
	public Texture2D Esckey1;
	
	public Texture2D hori_Leftarrow;
	public Texture2D hori_Leftarrow_main;
	public Texture2D hori_Rightarrow;
	public Texture2D hori_Rightarrow_main;
	public Texture2D[] carcolor;
	public Texture2D[] carcolor1;
	public Texture2D backgroundbox;
	public Texture2D backgroundbox1 ;
	public Texture2D keyboardcontrols ;
	
	public Texture2D backgroundimage1;
	public Texture2D backgroundimage2;
	public Texture2D backgroundimage3;
	public Texture2D ver_uparrow;
	public Texture2D ver_downarrow;
	public Texture2D backgroundimage6;
	public Texture2D[] speedometer1;
	public Texture2D[] speedometer2;
	public Texture2D[] speedometer3;
	public Texture2D[] speedometer4;	
	public Texture2D[] Levels;	
	public Texture2D[] speedometertexture;
	public Texture2D[] creditsnames;	
	public Texture2D escapebackgroundmenu;
	public Texture2D[] coins;	
	
	int startbutton2=150;
	int startbutton3=190;
	int startbutton4=235;
	bool startbuttonup;
	bool startbuttondown;	

	int mainmenuselectionitem=0;
	int customizemenuselectionitem=-100;
	int customizemenuselectionitemroll=0;
	int flamemenuselectionitemroll=0;
	int flamemenuselectionitem=0;
	int Stripemenuselectionitem=0;
	int Stripemenuselectionitemroll=0;
	int vinylsmenuselectionitem=-100;
	int vinylsmenuselectionitemroll=0;
	int numbermenuselectionitemroll=0;
	int wheelmenuselectionitemroll=0;
	int customqualityselectionitemroll=0;
	int speedometerselectionitem=0;
	int nationalflagselectionitemroll=0;
	int nationalflagselectionitem=0;
	int bodyselectionitemroll=0;
	int bodyselectionitemrollitem=0;	
	int instructionitemroll=0;
	
	int instructionitemrollitem=0;	
	int levelselectionrollitem=-227;
	public int levelselectionroll=1;
	float creditsrolllitem=0;
	int mainmenuselectionitemroll = 0;
	int mainmenuarrow=0;
	int mainmenuarrow1 = 0;
	int mainmenuarrow2 = 0;	
	int mainmenuarrow3 = 0;
	bool upkey;
	bool downkey;
	bool rightkey;
	bool leftkey;
	
	
	/// <summary>
	/// The trailing empty entries are real array elements, so Length counts them along with the
	/// visible items.
	/// </summary>
	string[] startmenu= new string[]{"Start","Buy Cars","Customize My Car","Options","Instruction","Credits","Profiles","Quit",string.Empty,string.Empty};	
	string[] CustomizeMyCarMenu= new string[]{"MyCars","Paint","Vinyls","Numbers","Body","Wheel","CarGlass","SpeedoMeter",string.Empty,string.Empty};
	string[] CustomizeMyCarBodyMenu= new string[]{"MyCars","Body","Wheel","CarGlass","SpeedoMeter",string.Empty,string.Empty};
	
	int customizebutton1=-130;
	int customizebutton2;
	int customizebutton3=130;
	int customizebutton4=260;
	int customizebutton5=390;
	int customizebutton11=30;
	int customizebutton21=160;
	int customizebutton31=290;
	int customizebutton41=410;
	int customizebutton51=540;	
	int carinstructionmov1=30;
	int carinstructionmov2=130;
	int carinstructionmov3=290;	
	public float profile0=-160;
	public float profile1;
	public float profile2=125;
	public float profile3=250;
	public float profile4=380;	
	public float Level1_1;
	public float Level1_2;
	public float Level1_3;
	public float Level1_4;
	public float Level2_1;
	public float Level2_2;
	public float Level2_3;
	public float Level2_4;	
	public float Level3_1;
	public float Level3_2;
	public float Level3_3;
	public float Level3_4;
	public float speed1_1;
	public float speed1_2;
	public float speed1_3;
	public float speed1_4;		
	public float speed2_1;
	public float speed2_2;
	public float speed2_3;
	public float speed2_4;
	public float speed3_1;
	public float speed3_2;
	public float speed3_3;
	public float speed3_4;	
	string[] vinylsmenu1= new string[]{"Flames","Stripes","National Flags",string.Empty,string.Empty};		
	bool customizeleft;
	bool customizeright;
	
	string[] setquality= new string[]{"Fastest","Fast","Simple","Good","Beautiful","Fantastic",string.Empty,string.Empty};	
	string[] carflames= new string[]{"none","Flame1","Flame2","Flame3","Flame4","Flame5","Flame6","Flame7","Flame8","Flame9","Flame10",string.Empty};
	string[] carstripes = new string[]{"none","Stripe1","Stripe2","Stripe3","Stripe4","Stripe5","Stripe6","Stripe7",string.Empty};
	string[] carnationalflags = new string[]{"none","Australia","Canada","China","France","India","Iran","Israel","Italy","Kiribati","Malaysia","Mexica","Netherlands","New zeeland","Norway","Singapore","Spain","Taiwan","Turley","UK","US",string.Empty};
	string[] carbody= new string[]{"None","Body1","Body2","Body3","Body4","Body5","Body6","Body7",string.Empty};
	string[] carbody1= new string[]{"Body1","Body2","Body3","Body4","Body5",string.Empty};
	string[] carwheel= new string[]{	"Wheel1","Wheel2","Wheel3","Wheel4",string.Empty,string.Empty};
	string[] carinstruction= new string[]{"GamePlay","Controls",string.Empty};	
	int carwheelselection = 1;	
	string userquality;
	int qualitycount;
	int resolutioncount; 
	public Resolution[] resolutions;
	Resolution[] resolution;
	int currentresolution;
	public Texture2D gamelogo;	
	bool setup;
	bool levelselection;
	bool returnkey;
	bool escapekey;
	float Mastervolume=1;	
	float Musicvolume=1;
	
	public GUIStyle gameplay;   
	float arrowdelay = .01f;
	object colortemp1;
	object colortemp2;
	object colortemp3;
	object colortemp4;	
	object colortemp5;
	object colortemp6;	
	bool userfullscreen;
	bool rankdisplay;
	bool postprocess=true;
	bool fullscreen=true;	
	float playerwheel;
	string[] gamelevel = new string[]{"Level1","Level2","Level3","Level4","Level5",
									 "Level6","Level7","Level8","Level9","Level10",
									 "Level11","Level12","Level13","Level14","Level15",
									 "Level16","Level17","Level18","Level19","Level20",
									 "Level21","Level22","Level23","Level24","Level25","BonusLevel",string.Empty};	
									
	/// <summary>
	/// levelname starts with an empty entry, so "Forest Way" sits at index 1 while gamelevel's
	/// "Level1" sits at index 0.
	/// </summary>
	string [] levelname= new string[]{	string.Empty,"Forest Way","Ice Age","Desert Ride","Solomon Track",
										"Ice Track","Forest Pits","Island Track","Sea side","Valley Ride",
										"Beach","Forest Ride","Ice Age II","Babylon Wall","Sea side Circus",
										"Ice Valley","Bridge Rally","Down Hill","Sailing","Step Bridge","Circle Loop",
										"Kashmir","Kodai Forest","Shimla","Bridge","Mountain Trucking", "Bonus Level",string.Empty};
	bool Levelselectionones=true;
	bool customizeanimation;
	bool setupones=true;
	
	public Texture2D backgroundimage;
	public Texture2D playerprofileimage;
	public Texture2D playerprofileimage1;
	
	public GUISkin ski;
	public GUISkin ski1;
	public GUISkin ski2;
	public GUISkin ski3;
	public GUISkin ski4;										
	public GUISkin ListSkin;
	public GUISkin HighlightSkin;
	/// <summary>
	/// Ten profile slots default to "EMPTY"; the two extra empty entries at indices 10 and 11 are
	/// reset by setglobalvariables.
	/// </summary>
	string[] playerprofile= new string[]{"EMPTY","EMPTY","EMPTY","EMPTY","EMPTY","EMPTY","EMPTY","EMPTY","EMPTY","EMPTY",string.Empty,string.Empty};
	
	/// <summary>
	/// Preference keys read by setglobalvariables; the name stored under key i fills
	/// playerprofile[i].
	/// </summary>
	string[] playerprofilename = new string[]{"monster_profile0","monster_profile1","monster_profile2","monster_profile3","monster_profile4","monster_profile5","monster_profile6","monster_profile7","monster_profile8","monster_profile9"};
	
	bool[] playerprofilechange= new bool[10];
	int displayprofile;	
	string playersprofilename = string.Empty;
	bool playerprofilemenu=true;	
	public int profileselectionroll;	
	public Texture2D lockimage;
	public int l;	
	public float timercal;
	
	bool onesanimation1=true;
	bool onesanimation;
	bool twosanimation=true;	
	public Texture2D board;
	public int speedometerselectionitemroll=0;
	bool customcam1=true;
	bool customcam2;
	
	string[] cars= new string[]	{"Thunder Bird","Hunter","UnderTaker","Super Monster",string.Empty,string.Empty};	
	/// <summary>
	/// Prices and suspension values are aligned by index with the four named entries in cars; the
	/// two empty entries in cars have no price.
	/// </summary>
	public int[] cars_Price= new int[]{0,	2000,3000,4000};
	int[] cars_suspension= new int[]{	160,	150,190,180};
	int buycarmenuselectionitemroll=0;
	int buycarsbutton1;
	int buycarsbutton2;
	int buycarsbutton3=160;
	int buycarsbutton4=320;
	int buycarsbutton5=480;	
	public Texture2D buykey;
	object tempcar;
	object tempcartexture;
	public Texture2D carbackground;
	public int cartemp;
	bool customize1carbody;
	
	public Texture mousecursor;
	
	public Texture2D Leveldetails;
	bool loadingtex;	
	bool activation = true;
	string activationname = "Player Name";
	string activationserialcode = "Serial Code";
	string formText=string.Empty;
	public string URL="http://www.yourwebsite.com/serversidecode.php";
	WWWForm form;
	WWWForm form1;
	public string tablename=string.Empty;
	/// <summary>
	/// Lets only one getinfo request start per Enter press; activagame sets it back to true once no
	/// Enter key is down.
	/// </summary>
	bool siteconnect=true;
	bool globalrankdisplay=false;
	string formText1 = string.Empty;
	public string tablename1=string.Empty;
	public Vector2 scrollViewVector = Vector2.zero;
	public string URL1="http://www.yourwebsite.com/serversidecode.php";
	bool siteconnect1=true;	
	/// <summary>
	/// Chooses the screen OnGUI draws; Start only sets it to "mainmenu" when the profile menu is
	/// off, and a value matching no case draws no menu screen.
	/// </summary>
	string MainMenuState;
	string instructionmenustate;
	bool customizeonesback;
	bool Levelselectiononesback=true;
	
	public virtual void Start ()
	{	
		// Runs first so that profile names, the quality level and the "car" preference are settled
		// before the reads below.
		setglobalvariables();		
		playerwheel = MTGlobals.selectWheels;
		userfullscreen = Screen.fullScreen;
		resolution=Screen.resolutions;
		resolutions=Screen.resolutions;
		qualitycount = (int)MTGlobals.uni_qualitysetting;
		playersprofilename = ProfilePrefs.GetString("CurrentPlayerName");
		// PlayMode.StopAll stops any other clip on this object before the intro plays.
		animation.Play("IntroAnimation",PlayMode.StopAll); 
		int heights = Screen.height;
		// The system cursor is hidden; OnGUI draws the mousecursor texture at the pointer position
		// instead.
		Screen.showCursor = false;
		tempcar = ProfilePrefs.GetInt("car");
		tempcartexture = ProfilePrefs.GetInt("car4_main");
		// Starting paint and glass colour channels are kept, boxed as objects.
		colortemp1 =  MTGlobals.uni_carcolor_red;
		colortemp2 = MTGlobals.uni_carcolor_green;
		colortemp3 = MTGlobals.uni_carcolor_blue;
		colortemp4 =  MTGlobals.uni_carcolor_glass_red;
		colortemp5 =  MTGlobals.uni_carcolor_glass_green;
		colortemp6 = MTGlobals.uni_carcolor_glass_blue;
		
		
		Musicvolume =  ProfilePrefs.GetFloat("uni_musicvolume");
        Mastervolume = MTGlobals.uni_mastervolume;
        int widths = Screen.width;
		// Ends on the last index whose width equals the current screen width; e.g. if indices 3
		// and 4 both have width 1280, resolutioncount becomes 4. With no match it keeps its
		// previous value, 0 on the first run.
		for(int j=0;j<=resolutions.Length-1;j++){
                if (widths == resolutions[j].width) {
                    resolutioncount = j;
                }
                
         }                     

		// Scaled time is set back to 1 so the menu animations and the deltaTime-driven motion run
		// even if time scale was left at another value.
		Time.timeScale=1;
		
		if((float)MTGlobals.uni_postprocessing!=0)postprocess=true;			
      		else postprocess=false;      		
		
      	// A nonzero profilemenu opens profile selection; otherwise the stored profile number is
      	// restored and the main menu opens directly.
      	if((int)MTGlobals.profilemenu!=0){
      		playerprofilemenu=true;
      	}
      	else
      	{
      		playerprofilemenu=false;
      		profileselectionroll=(int)MTGlobals.profilenumber;
			MainMenuState="mainmenu";
      	}	
		
		// The key is written and then read back; activation stays false when the read returns
		// 5215, and OnGUI shows the activation form only while it is true.
		ProfilePrefs.SetInt("sl57",5215);
		
		if(ProfilePrefs.GetInt("sl57")==5215)activation=false;
			else activation=true;
		
		
				
	}
	
	public virtual void setglobalvariables ()
	{			  
		// Both forms are rebuilt only here; activagame adds fields to form on every submit.
		form = new WWWForm();		
		form1=new WWWForm();
		
		// Each slot keeps "EMPTY" unless a non-empty name is stored under its key.
		if(ProfilePrefs.GetString("monster_profile0")!=string.Empty)
			playerprofile[0]=ProfilePrefs.GetString("monster_profile0");
		
		if(ProfilePrefs.GetString("monster_profile1")!=string.Empty)
			playerprofile[1]=ProfilePrefs.GetString("monster_profile1");
		
		if(ProfilePrefs.GetString("monster_profile2")!=string.Empty)
			playerprofile[2]=ProfilePrefs.GetString("monster_profile2");
		
		if(ProfilePrefs.GetString("monster_profile3")!=string.Empty)
			playerprofile[3]=ProfilePrefs.GetString("monster_profile3");
			
		if(ProfilePrefs.GetString("monster_profile4")!=string.Empty)
			playerprofile[4]=ProfilePrefs.GetString("monster_profile4");
		
		if(ProfilePrefs.GetString("monster_profile5")!=string.Empty)
			playerprofile[5]=ProfilePrefs.GetString("monster_profile5");
		
		if(ProfilePrefs.GetString("monster_profile6")!=string.Empty)
			playerprofile[6]=ProfilePrefs.GetString("monster_profile6");
		
		if(ProfilePrefs.GetString("monster_profile7")!=string.Empty)
			playerprofile[7]=ProfilePrefs.GetString("monster_profile7");
		
		if(ProfilePrefs.GetString("monster_profile8")!=string.Empty)
			playerprofile[8]=ProfilePrefs.GetString("monster_profile8");
		
		if(ProfilePrefs.GetString("monster_profile9")!=string.Empty)
			playerprofile[9]=ProfilePrefs.GetString("monster_profile9");
		
			playerprofile[10]=string.Empty;
			playerprofile[11]=string.Empty;
		
		// Values 0 to 5 map in order to the same levels named in setquality; any other value
		// leaves the current quality level unchanged.
		if(MTGlobals.uni_qualitysetting==0)QualitySettings.currentLevel=QualityLevel.Fastest;
		if(MTGlobals.uni_qualitysetting==1)QualitySettings.currentLevel=QualityLevel.Fast;
      	if(MTGlobals.uni_qualitysetting==2)QualitySettings.currentLevel=QualityLevel.Simple;
      	if(MTGlobals.uni_qualitysetting==3)QualitySettings.currentLevel=QualityLevel.Good;
      	if(MTGlobals.uni_qualitysetting==4)QualitySettings.currentLevel=QualityLevel.Beautiful;
      	if(MTGlobals.uni_qualitysetting==5)QualitySettings.currentLevel=QualityLevel.Fantastic;	
      	
      	// A stored 0 is replaced with 1. Otherwise the value is reloaded from a per-profile key
      	// built from player name, profile number and "car"; e.g. name "P1" with profile 2 reads
      	// key "P12car".
      	if(ProfilePrefs.GetInt("car")==0)
      		ProfilePrefs.SetInt("car", 1);
      	else
      		ProfilePrefs.SetInt("car", ProfilePrefs.GetInt(ProfilePrefs.GetString("CurrentPlayerName")+(int) MTGlobals.profilenumber+ "car"));           
      	
        
	}
	public virtual void FixedUpdate (){
       	// Reset to 4 on every physics step.
       	timercal=4f;
    	// The component is looked up by name on every step, and glow follows the post-processing
    	// setting.
    	GlowEffect glowEffect=(GlowEffect)GetComponent("GlowEffect");
    	if((float)MTGlobals.uni_postprocessing!=0){ 
    		glowEffect.enabled=true;
    		}
    		else{glowEffect.enabled=false;
    		}
    	
    	
    	 // Together with the block below, this acts as an edge detector. The level-selection clip
    	 // plays once when levelselection turns true, and the flags are re-armed once when it
    	 // turns false again.
    	 if(levelselection&&Levelselectionones)
         {
            animation.Play("levelselection",PlayMode.StopAll);
             customizeonesback=false;
             Levelselectionones=false;
             Levelselectiononesback=true;
         }
         
         	if(!levelselection&&Levelselectiononesback)
         	{
             	customizeonesback=true;
             	Levelselectionones=true;
             	Levelselectiononesback=false;
         	}
    	
    	
    	 // While customizing, b turns at 50 degrees per second and wraps from 282 back to -78, a
    	 // 360-degree span. Height climbs at 2 per second until it reaches 7.2, then falls until
    	 // it reaches 0, and repeats; e.g. from height 5 the climb takes about 1.1 seconds.
    	 if(customizeanimation)
	       {
	       	 Levelselectionones=false;
             customizeonesback=true;
	           	  b+=(50*Time.deltaTime);
	                   
	               if(!((float)b<282))
	                    b=-78;
	               	   
	              if(!((float)height>7.5f)&&customcam1)
	              {
	               		height+=2f*Time.deltaTime;
	               		if(!((float)height<7.2f))
	                	{
	                 	 customcam1=false;
	               		   customcam2=true;			
	                		} 
		        	}	    
		        	
		        if(!((float)height< -1f)&&customcam2)
	            	{
	               		height-=2f*Time.deltaTime;
	               		if(!((float)height>0))
	                	{
	                 	 customcam1=true;
	               		   customcam2=false;			
	                	}
		        	}
		    }   
		        	
		      // Winds the orbit back by fixed amounts per physics step rather than per second: b
		      // drops by 2 until it is at most -78, and height drops by 1 until it is at most -5.
		      if(!customizeanimation&&customizeonesback)
		      {
		      	   if(!((float)b<= -78))
		                    b-=2f;
		               	   
		              if(!((float)height<= -5))
	              		height-=1f;
		      }
		      
		      // This local hides the field of the same name and starts false on every call.
		      bool onesanimation=false;
		      if(setup && setupones)
	     		{
	       		 setupones=false;
	       		 onesanimation=true;
	             customizeonesback=false;	
	             // Speed 1 plays the Options clip forward; setupones limits it to one start each
	             // time setup turns on.
	             animation["Options"].speed=1f;
	       		 animation.Play("Options",PlayMode.StopAll);
	        	}
	        		 
	        if(!setup)
	        {
	        	if(onesanimation)
		           {
		           	 setupones=true;
		           	 onesanimation=false;
		             customizeonesback=true;			 
		           }
	        }
	          
		}
	 
	public virtual void LateUpdate (){
		// Yaw is first forced to 300, so the orbit angle is always 300 plus b whatever the
		// previous rotation. The camera is then placed distance units from target at that angle.
		// Only its height is damped: each frame it moves a fraction heightDamping*deltaTime of the
		// way toward target height plus height, e.g. 2 × 0.02 = 4 percent.
		if(changecameratarget==1){
        	float wantedHeight = target.position.y+height;
     	
	     	Vector3 angles = transform.eulerAngles;
	     	angles.y=300;
	     	transform.eulerAngles=angles;
	        float wantedRotationAngle=transform.eulerAngles.y+b;
	        float currentHeight = transform.position.y;
	        
	        // Damp the height
	        currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
	        Quaternion currentRotation = Quaternion.Euler (0, wantedRotationAngle, 0);
	        transform.position = target.position;
	        // Rotating forward by the yaw and subtracting puts the camera behind the target; e.g.
	        // with b = 0 the angle is 300, forward becomes about (-0.866, 0, 0.5), and distance 10
	        // gives an offset of about (8.66, 0, -5).
	        transform.position -= currentRotation * Vector3.forward * distance;	        
	        
	        float heightalltogether=currentHeight;
	        Vector3 CurVect = transform.position;
    		CurVect.y=heightalltogether;
    		transform.position=CurVect;
	        transform.LookAt(target);
	    }
	    // Same placement as the first branch, reached when changecameratarget is 2.
	    if(changecameratarget==2){
        	float wantedHeight = target.position.y + height;
        	
	     	Vector3 angles = transform.eulerAngles;
	     	angles.y=300;
	     	transform.eulerAngles=angles;
	        float wantedRotationAngle=transform.eulerAngles.y+b;
	        float currentHeight = transform.position.y;
	        
	       currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
	        Quaternion currentRotation = Quaternion.Euler (0, wantedRotationAngle, 0);
	        transform.position = target.position;
	        transform.position -= currentRotation * Vector3.forward * distance;
	     float heightalltogether=currentHeight;
    		Vector3 CurVect = transform.position;
    		CurVect.y=heightalltogether;
    		transform.position=CurVect;
    transform.LookAt(target);
    	}	   		
	}

	
	public virtual void OnGUI () {  
   	 Vector3 v=Input.mousePosition; 
     // Input.mousePosition counts y from the bottom while GUI counts from the top, hence the flip;
     // the cursor is drawn at half its texture size.
     Rect rect = new Rect(v.x,Screen.height- v.y,mousecursor.width/2,mousecursor.height/2);     
      
       (audio as AudioSource).volume = MTGlobals.uni_mastervolume;
      
     GUI.Label(new Rect (-2,-10, Screen.width /2, Screen.width /2),backgroundimage1);   
	 // The y value works out to -3, so the logo sits just above the top edge of the screen.
	 GUI.Label (new Rect(Screen.width-253,Screen.height-(Screen.height+3),265,265), gamelogo);
	 GUI.Label(new Rect(Screen.width-435,Screen.height-434,542,448),backgroundimage2);
	
	 // Fonts scale with screen width; e.g. at width 1280, ski gets round(51.2) = 51 and ski1 gets
	 // 32.
	 ski.label.fontSize=(int)Mathf.Round(Screen.width * 0.04f);
	 ski1.label.fontSize=(int)Mathf.Round(Screen.width * 0.025f);
	 ski2.label.fontSize=(int)Mathf.Round(Screen.width * 0.04f);
	 ski3.label.fontSize=(int)Mathf.Round(Screen.width * 0.04f);
	 ski4.label.fontSize=(int)Mathf.Round(Screen.width * 0.04f);
	 	
     if(!activation){	
     if(!playerprofilemenu){
     
	     GUI.skin=ski2;
	     GUI.Label(new Rect(10,10,150,300),"Welcome "+ProfilePrefs.GetString("CurrentPlayerName")+" !");
	     // The balance is read from a per-profile key made of player name, profile number and
	     // "Dollar".
	     GUI.Label(new Rect(10,30,300,300),"$ :"+ProfilePrefs.GetInt(ProfilePrefs.GetString("CurrentPlayerName")+(int) MTGlobals.profilenumber+"Dollar")); 
     	}
     else
     playerprofileselection(); 
     
     // Most sub-screens first call escandenterkey(true,true) and then draw their own content.
     switch (MainMenuState){
     
     
        case "mainmenu":
                      MainMenu();
                      
                      GUI.Label(new Rect(Screen.width-205,Screen.height-84,192,241), Enterkey);
              break;
     
         
         case "colorpalette":
                      colorpalettefunction(false); 
              break;
         
         case "colorpaletteglass":
                      colorpalettefunction(true);
              break;
         
         case "setup":
                      gamesetup();     
              break;
         
         case "Instructions":
                      instruction();        
              break;
                    
         case "buycarmenu":
         			 buycars();     
              break;
              
         
         case "buyedcarmenu":
         			 buyedcarmenu();     
              break;
         
         case "customize1":
         
         			 escandenterkey(true,true);
         			 CustomizeMyCarBuyedBody();
         	                          
              break;
         
         case "customize1carbody":
         
         			 escandenterkey(true,true);
         			  customizecarbodys1();
         	                          
              break;
              
              
         case "customize":
         
         			 escandenterkey(true,true);
                      CustomizeMyCar();
              break;
         
         case "levelselection":
         
         			 escandenterkey(true,true);
         			CustomLevelselection();
         break;
         
         case "Vinyls":
                      escandenterkey(true,true);
                      customizecarVinylsmenu();
              break;
            
         
         
         // Each decoration screen clears the other decoration kinds before drawing, so only one
         // applies at a time; numbers use -1 as their off value while the others use 0.
         case "customizecarflame": 
                      escandenterkey(true,true);
                      
                      MTGlobals.uni_carStrips=0;
                       MTGlobals.uni_carnationalflag=0;
                        MTGlobals.uni_numbers=-1;
                      customizecarflames();
              break;
         
         case "customizecarstripe":
                       escandenterkey(true,true);
                      
                      MTGlobals.uni_flames=0;
                       MTGlobals.uni_carnationalflag=0;
                       MTGlobals.uni_numbers=-1;
                      customizecarstripes();        
              break;
         
         case "customizecarnationalflag":
                      escandenterkey(true,true);
                     
                      MTGlobals.uni_flames=0;
                       MTGlobals.uni_carStrips=0;
                       MTGlobals.uni_numbers=-1;
                      customizecarnationalflags();
              break;
         
         case "customizecarnumber":
                      escandenterkey(true,true);		
              			  
                      MTGlobals.uni_flames=0;
                       MTGlobals.uni_carStrips=0;
                       MTGlobals.uni_carnationalflag=0;
                      customizecarnumbers(); 
              break;
         
         case "customizecarbody":
         	            escandenterkey(true,true);
                      customizecarbodys();        
              break;
         
         case "customizecarwheel":
         			 escandenterkey(true,true);
                      customizecarwheels();	                     
              break;
         
         case "speedometer":
         			 escandenterkey(true,true);
                      customizespeedometer();
              break;
               
                  
         case "credites":
                      credits();                
              break;
         
         
       }
      }
      else 
      	activagame();
      // Alpha is forced back to 1 and the cursor is drawn last, so it is opaque and on top even if
      // a screen left GUI.color faded.
      Color ColorNow=GUI.color;
  		 ColorNow.a=1f;
  		 GUI.color =ColorNow;
       GUI.Label(rect, mousecursor);
   }
	
	public virtual void activagame (){ 
		GUI.skin=ski;
	   // Each skin switch applies only to the GUI calls that follow it.
	   GUI.Label (new Rect(Screen.width/3-71,Screen.height/3-195,500,500),backgroundimage);
	   GUI.skin=ski1;
	   GUI.Label (new Rect(Screen.width/3-71,Screen.height/3-195,550,550), playerprofileimage1);
	   GUI.skin=ski2;
	   
	   GUI.Label(new Rect(Screen.width-247,Screen.height-87,237,138), Enterkey1);
	   
       // TextField returns the edited text, which must be stored back each call; input is capped
       // at 50 and 200 characters.
       activationname=GUI.TextField(new Rect(Screen.width/3+129,Screen.height/3+16, 198,30), activationname, 50); 
       
       activationserialcode=GUI.TextField(new Rect(Screen.width/3+129,Screen.height/3+67, 198,30), activationserialcode, 200); 
       
       GUI.skin=button;
       // Enter, keypad Enter or a click on the blank button submits. OnGUI can run more than once
       // per frame, so returnkey keeps the fields from being added again while the key stays down.
       if(Input.GetKeyDown("return")||Input.GetKeyDown(KeyCode.KeypadEnter)||GUI.Button(new Rect(Screen.width-313,Screen.height-60,156,75)," "))
        {
        if(!returnkey)
         {
             returnkey=true;
                	
	                 // Fields are appended to the shared form each time a submit gets through.
	                 form.AddField("myform_name", activationname);
	                 form.AddField( "myform_score", activationserialcode );
	                 form.AddField("myform_table", tablename);
	                  
			          if(siteconnect)
							{
			     			StartCoroutine(getinfo());
							siteconnect=false;
							}

			    returnkey=true;
               
         }
        }
         
        // Clears both latches once neither Enter key is down, which arms the next submit.
        if(!Input.GetKeyDown("return")&&!Input.GetKeyDown(KeyCode.KeypadEnter))
		{
		 returnkey=false;		 
		 siteconnect=true;
		}
        
         // Only a reply of exactly "ok " with its trailing space clears activation. Before any
         // reply formText is empty, so activation stays true, and any other text is shown to the
         // player.
         if(formText=="ok ")
	       	activation=false;
	       else
	       {
	       	activation=true;
	       	GUI.skin=ski1;
	        GUI.Label (new Rect(Screen.width/3-77,Screen.height/3-128,550,550),formText);
	       }
		
	}
	
	public virtual  IEnumerator getinfo (){
		// WWW with a form sends a POST, and yield waits until the request finishes.
		WWW w = new WWW(URL,form);
		yield return w;
		// On an error formText keeps its previous value, so an earlier reply stays; w is disposed
		// only on success.
		if (w.error == null) {
			formText=w.text;
			w.Dispose();
		}
		// With no reply text at all, a connection message is shown instead of a blank label.
		if(formText==string.Empty)
			formText="No Internet Connection....!!";
	}
	
}

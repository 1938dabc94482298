using System;
using UnityEngine;
using Random = UnityEngine.Random;

/// <summary>
/// Setup screen where each of four seats cycles through the three pstatus entries before the game
/// scene loads.
/// </summary>
[Serializable]
public class setup : MonoBehaviour
{
	public string GameSceneName;
	
	public GUISkin ludoSkin;// the master skin
	public Texture2D title;// background texture
	
	/// <summary>
	/// Seat values index pstatus and stay within 0..2 because SelectPlayer wraps them; 0 means the
	/// seat is empty.
	/// </summary>
	public int p1set;// player1  status
	public int p2set;// player2  status
	public int p3set;// player3  status
	public int p4set;// player4  status
	
	public int gTurn;// game turns
	
	/// <summary>
	/// Needs at least three entries, since OnGUI indexes it directly with each seat value.
	/// </summary>
	public string[] pstatus;
	
	public AudioClip navSound;

    /// <summary>
    /// Default line-up is seat 1 at value 1, seat 2 at value 2, seats 3 and 4 empty.
    /// </summary>
    public virtual void Awake()
	{
		gTurn=0;// game begings
		p1set=1;// player1 is a human
		p2set=2;// player2 is the ai human
		p3set=0;// player3  not a valid player
		p4set=0;// player4  is not a valid player
		DontDestroyOnLoad(gameObject);// the game scene takes the seats, then destroys this object
	}
	
	public virtual void Start()
	{
		Resources.UnloadUnusedAssets();// release unsed resources
	}
	
	public virtual void OnGUI()
	{
		GUI.skin = ludoSkin;// take the our skin
		// All layout below uses an 800x550 virtual canvas; on a 1600x1100 screen every rect is
		// drawn at double size.
		GUI.matrix = Matrix4x4.Scale(new Vector3(Screen.width/800f,Screen.height/550f,1));
		GUI.DrawTexture(new Rect(0,0,800,550),title,ScaleMode.ScaleToFit,true,0);
		
		// draw the iindicators on every corners
		GUI.Label(new Rect((float)(150),(float)(150),(float)(115),(float)(115)),string.Empty,"red");
		GUI.Label(new Rect((float)(150),(float)(350),(float)(115),(float)(115)),string.Empty,"yellow");
		GUI.Label(new Rect((float)(535),(float)(150),(float)(115),(float)(115)),string.Empty,"green");
		GUI.Label(new Rect((float)(535),(float)(350),(float)(115),(float)(115)),string.Empty,"blue");
		
		// their respective text
		GUI.Label(new Rect((float)(125),(float)(270),(float)(165),(float)(40)),pstatus[p1set],"info");
		GUI.Label(new Rect((float)(125),(float)(470),(float)(165),(float)(40)),pstatus[p2set],"info");
		GUI.Label(new Rect((float)(510),(float)(270),(float)(165),(float)(40)),pstatus[p3set],"info");
		GUI.Label(new Rect((float)(510),(float)(470),(float)(165),(float)(40)),pstatus[p4set],"info");
		
		// the left right buttons
	   if(GUI.Button(new Rect((float)(85),(float)(270),(float)(35),(float)(40)),string.Empty,"lbutton")){
			int a;
			// first player left
			a = new int();
			a = p1set;
			audio.PlayOneShot(navSound);// button sound
			p1set = SelectPlayer(a,- 1);
			Debug.Log("this button");
		}
			    
	   if(GUI.Button(new Rect((float)(295),(float)(270),(float)(35),(float)(40)),string.Empty,"rbutton"))
		   {     
				int a;
				// first player right
				a = p1set;
				audio.PlayOneShot(navSound);// button sound
				p1set = SelectPlayer(a, 1);
		   }
		   
	   if(GUI.Button(new Rect((float)(85),(float)(470),(float)(35),(float)(40)),string.Empty,"lbutton"))
		   {   
				int a;
				// second player left
				a = p2set;
				audio.PlayOneShot(navSound);// button sound
				p2set = SelectPlayer(a, -1);
		   }
		   
	   if(GUI.Button(new Rect((float)(295),(float)(470),(float)(35),(float)(40)),string.Empty,"rbutton"))
		   {     
				int a;
				// second player right
				a = p2set;
				audio.PlayOneShot(navSound);// button sound
				p2set = SelectPlayer(a,1);
		  }
		
	   if(GUI.Button(new Rect((float)(470),(float)(270),(float)(35),(float)(40)),string.Empty,"lbutton"))
		  {  
		    	int a;
				// third player left
				a = p3set;
				audio.PlayOneShot(navSound);// button sound
				p3set = SelectPlayer(a,-1);
		  }
		
	   if(GUI.Button(new Rect((float)(680),(float)(270),(float)(35),(float)(40)),string.Empty,"rbutton"))
		   {     
				int a;
				// third player right
				a = p3set;
				audio.PlayOneShot(navSound);// button sound
				p3set = SelectPlayer(a,1);
		   }
		
	   if(GUI.Button(new Rect((float)(470),(float)(470),(float)(35),(float)(40)),string.Empty,"lbutton"))
		   {    
				int a;
				// fourth player left
				a = p4set;
				audio.PlayOneShot(navSound);// button sound
				p4set = SelectPlayer(a,-1);
		   }
		   
	   if(GUI.Button(new Rect((float)(680),(float)(470),(float)(35),(float)(40)),string.Empty,"rbutton"))
		   {     
		         int a;
				 // fourth player right
				 a = p4set;
				 audio.PlayOneShot(navSound);// button sound
				 p4set = SelectPlayer(a,1);
		   }
			
		
	   // gTurn stays 0 when all four seats are 0, so the scene only loads when at least one seat
	   // is filled.
	   if(GUI.Button(new Rect((float)(370),(float)(330),(float)(57),(float)(57)),string.Empty,"okbutton"))
		   {
			
				// ok button
				// the first active player takes the first turn
				if(p1set > 0)
					gTurn = 1;
				else if(p2set > 0)
					gTurn = 2;
				else if(p3set > 0)
					gTurn = 3;
				else if(p4set > 0)
					gTurn = 4;
				
				
				audio.PlayOneShot(navSound);// button sound
				//if one of the players is in start the game
				if(gTurn > 0)
				{
					ProgressLoadingLevel.loadLevel(GameSceneName);    
				}
		   }
		  
		
	}
	
	/// <summary>
	/// Steps a by b and wraps across 0..2, so 2 + 1 gives 0 and 0 - 1 gives 2. Steps larger than 1
	/// are not wrapped correctly.
	/// </summary>
	public virtual int SelectPlayer(int a, int b)
	{	
		// a-- where b--what
		// it checks the entry and set it to appropriate value
		a += b;
		if(a > 2)
			a = 0;
		if(a < 0)
			a = 2;
		return a;
	}
	
	
    public virtual void Main()
	{
	}
}

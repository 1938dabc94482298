/*
 * Runs a two-player noughts and crosses game. Each click is raycast onto one of nine tagged spot
 * colliders, which places a Circle for player one or an X for player two and then hands over the
 * turn. Score runs at the start of every Update and checks the eight lines for each player. It
 * draws one line object and ends the game on a win, or declares a tie once nine moves are counted.
 * OnGUI then shows the result window, records the result in the static Counter once, and sets a
 * flag that the Sound coroutine turns into a delayed clip.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]

public class dj : MonoBehaviour{
	public Transform X;
	public Transform Circle;
	public Transform LineOne;
	public Transform LineTwo;
	public Transform LineThree;
	public Transform LineFour;
	/// <summary>
	/// Cleared by the first complete line found, so only one line object is drawn and only one
	/// winner is set.
	/// </summary>
	private bool SummonLine=true;
	public GUISkin myskin;
	public Rect windowRect = new Rect(275, 200, 200, 100);
	private bool PlayerOneWins;
	private bool PlayerTwoWins;
	/// <summary>
	/// Counts placed pieces: each placement adds one and a detected win subtracts one.
	/// </summary>
	private float tie;
	private bool TieGame;
	/// <summary>
	/// Player one moves first; placing a piece flips these two flags to hand over the turn.
	/// </summary>
	private bool PlayerOne = true;
	private bool PlayerTwo;
	/// <summary>
	/// Make each turn start send its Blink and Stop messages once rather than every frame; each
	/// side re-arms the other's flag when its own turn begins.
	/// </summary>
	private bool BlinkPlayerOne = true;
	private bool BlinkPlayerTwo = true;
	private bool CountTurn = true;
	private bool CountResult = true;
	/// <summary>
	/// An Open flag closes once any piece lands on that spot, and the playerA and playerB sets
	/// below record the owner. Spot One sits top left at (-32, 32) and Spot Nine bottom right at
	/// (32, -32) on the x/z plane.
	/// </summary>
	private bool SpotOneOpen = true;
	private bool SpotTwoOpen = true;
	private bool SpotThreeOpen = true;
	private bool SpotFourOpen = true;
	private bool SpotFiveOpen = true;
	private bool SpotSixOpen = true;
	private bool SpotSevenOpen = true;
	private bool SpotEightOpen = true;
	private bool SpotNineOpen = true;
	private bool SpotOneplayerA;
	private bool SpotTwoplayerA;
	private bool SpotThreeplayerA;
	private bool SpotFourplayerA;
	private bool SpotFiveplayerA;
	private bool SpotSixplayerA;
	private bool SpotSevenplayerA;
	private bool SpotEightplayerA;
	private bool SpotNineplayerA;
	private bool SpotOneplayerB;
	private bool SpotTwoplayerB;
	private bool SpotThreeplayerB;
	private bool SpotFourplayerB;
	private bool SpotFiveplayerB;
	private bool SpotSixplayerB;
	private bool SpotSevenplayerB;
	private bool SpotEightplayerB;
	private bool SpotNineplayerB;
/// <summary>
/// Set by OnGUI when a result is recorded, and cleared by Sound once it schedules the matching
/// clip.
/// </summary>
private bool WinDelay;
private bool TieDelay;
	public AudioClip CircleAudio;
public AudioClip XAudio;
public AudioClip WinAudio;
public AudioClip TieAudio;
public void Awake(){
	// CountTurn is always true at this point, so each Awake of this component adds one to the
	// shared Counter.turn.
	if(CountTurn==true){
		Counter.turn+=1;
		CountTurn = false;
	} 	
}
public void Update(){
	// Score runs before this frame's click is handled, so a winning move is only detected on the
	// following frame.
	Score();
	// A new coroutine starts every frame, but it does nothing unless a delay flag is set.
	StartCoroutine(Sound());
	RaycastHit hit;
	if(PlayerOne == true){
		if(BlinkPlayerOne==true){
			GameObject.Find("PlayerOne").SendMessage("Blink");
			GameObject.Find("PlayerTwo").SendMessage("Stop");
			BlinkPlayerTwo =true;
			BlinkPlayerOne =false;
	}	
	if (Input.GetMouseButtonDown(0)) {
   		Ray ray = camera.ScreenPointToRay (Input.mousePosition);
	
		if (Physics.Raycast (ray, out hit))
		{  
		// Both the Open flag and the tag must match; the flag is what rejects a click on a spot
		// that is already taken.
		if(SpotOneOpen==true && (hit.collider.tag=="SpotOne")){
			   	audio.PlayOneShot(CircleAudio);
				Instantiate(Circle,new Vector3(-32,0,32),Quaternion.identity);    
				SpotOneplayerA = true;
				SpotOneOpen =false;
				PlayerOne=false;
				PlayerTwo=true;
				tie+=1;
				// Removing the clicked collider keeps later rays from hitting a filled spot.
				Destroy(hit.collider);
		}
				
		if(SpotTwoOpen==true && (hit.collider.tag=="SpotTwo")){
			   	audio.PlayOneShot(CircleAudio);
				Instantiate(Circle,new Vector3(0,0,32),Quaternion.identity);    
				SpotTwoplayerA = true;
				SpotTwoOpen = false;
				PlayerOne=false;
				PlayerTwo=true;
				tie+=1;
				Destroy(hit.collider);
		}
				
		if(SpotThreeOpen==true && (hit.collider.tag=="SpotThree")){
			   	audio.PlayOneShot(CircleAudio);
				Instantiate(Circle,new Vector3(32,0,32),Quaternion.identity);    
				SpotThreeplayerA = true;
				SpotThreeOpen=false;
				PlayerOne=false;
				PlayerTwo=true;
				tie+=1;
				Destroy(hit.collider);
		}
				
		if(SpotFourOpen==true && (hit.collider.tag=="SpotFour")){
			   	audio.PlayOneShot(CircleAudio);
				Instantiate(Circle,new Vector3(-32,0,0),Quaternion.identity);    
				SpotFourplayerA = true;
				SpotFourOpen =false;
				PlayerOne=false;
				PlayerTwo=true;
				tie+=1;
				Destroy(hit.collider);
		}
				
		if(SpotFiveOpen==true && (hit.collider.tag=="SpotFive")){
			   	audio.PlayOneShot(CircleAudio);
				Instantiate(Circle,new Vector3(0,0,0),Quaternion.identity);    
				SpotFiveplayerA = true;
				SpotFiveOpen = false;
				PlayerOne=false;
				PlayerTwo=true;
				tie+=1;
				Destroy(hit.collider);
		}
				
		if(SpotSixOpen==true && (hit.collider.tag=="SpotSix")){
			   	audio.PlayOneShot(CircleAudio);
				Instantiate(Circle,new Vector3(32,0,0),Quaternion.identity);    
				SpotSixplayerA =true;
				SpotSixOpen=false;
				PlayerOne=false;
				PlayerTwo=true;
				tie+=1;
				Destroy(hit.collider);
		}
				
		if(SpotSevenOpen==true && (hit.collider.tag=="SpotSeven")){
			   	audio.PlayOneShot(CircleAudio);
				Instantiate(Circle,new Vector3(-32,0,-32),Quaternion.identity);    
				SpotSevenplayerA = true;
				SpotSevenOpen=false;
				PlayerOne=false;
				PlayerTwo=true;
				tie+=1;
				Destroy(hit.collider);
		}
				
		if(SpotEightOpen==true && (hit.collider.tag=="SpotEight")){
			   	audio.PlayOneShot(CircleAudio);
				Instantiate(Circle,new Vector3(0,0,-32),Quaternion.identity);    
				SpotEightplayerA = true;
				SpotEightOpen=false;
				PlayerOne=false;
				PlayerTwo=true;
				tie+=1;
				Destroy(hit.collider);
		}
				
		if(SpotNineOpen==true && (hit.collider.tag=="SpotNine")){
			   	audio.PlayOneShot(CircleAudio);
				Instantiate(Circle,new Vector3(32,0,-32),Quaternion.identity);    
				SpotNineplayerA = true;
				SpotNineOpen=false;
				PlayerOne=false;
				PlayerTwo=true;
				tie+=1;
				Destroy(hit.collider);
		}
				
				
	}
	
	}
	
	
	
	}
	
	 // This is not an else, so after player one moves, this block runs in the same frame with the
	 // same click still down. The ray hits the same collider, whose Destroy only takes effect
	 // after the frame, so the closed Open flag is what stops an X landing there too.
	 if(PlayerTwo == true){
	 	if(BlinkPlayerTwo==true){
			GameObject.Find("PlayerTwo").SendMessage("Blink");
			GameObject.Find("PlayerOne").SendMessage("Stop");
			BlinkPlayerOne = true;
			BlinkPlayerTwo = false;
	}	
	 	if (Input.GetMouseButtonDown(0)) {
   		Ray rayB = camera.ScreenPointToRay (Input.mousePosition);
		RaycastHit hitB;
	
		if (Physics.Raycast (rayB, out hitB))
		{  
		if(SpotOneOpen && (hitB.collider.tag=="SpotOne")){
			   	audio.PlayOneShot(XAudio);
				Instantiate(X,new Vector3(-32,0,32),Quaternion.identity);    
				SpotOneplayerB = true;
				SpotOneOpen = false;
				PlayerTwo=false;
				PlayerOne=true;
				tie+=1;
				Destroy(hitB.collider);
		}
		
		if(SpotTwoOpen && (hitB.collider.tag=="SpotTwo")){
			   	audio.PlayOneShot(XAudio);
				Instantiate(X,new Vector3(0,0,32),Quaternion.identity);    
				SpotTwoplayerB = true;
				SpotTwoOpen =false;
				PlayerTwo=false;
				PlayerOne=true;
				tie+=1;
				Destroy(hitB.collider);
		}
		
		if(SpotThreeOpen && (hitB.collider.tag=="SpotThree")){
			   	audio.PlayOneShot(XAudio);
				Instantiate(X,new Vector3(32,0,32),Quaternion.identity);    
				SpotThreeplayerB = true;
				SpotThreeOpen = false;
				tie+=1;
				PlayerTwo=false;
				PlayerOne = true;
				Destroy(hitB.collider);
		}
		
		if(SpotFourOpen && (hitB.collider.tag=="SpotFour")){
			   	audio.PlayOneShot(XAudio);
				Instantiate(X,new Vector3(-32,0,0),Quaternion.identity);    
				SpotFourplayerB = true;
				SpotFourOpen =false;
				tie+=1;
				PlayerTwo=false;
				PlayerOne =true;
				Destroy(hitB.collider);
		}
		
		if(SpotFiveOpen && (hitB.collider.tag=="SpotFive")){
			   	audio.PlayOneShot(XAudio);
				Instantiate(X,new Vector3(0,0,0),Quaternion.identity);    
				SpotFiveplayerB = true;
				SpotFiveOpen = false;
				tie+=1;
				PlayerTwo=false;
				PlayerOne=true;
				Destroy(hitB.collider);
		}
		
		if(SpotSixOpen && (hitB.collider.tag=="SpotSix")){
			   	audio.PlayOneShot(XAudio);
				Instantiate(X,new Vector3(32,0,0),Quaternion.identity);    
				SpotSixplayerB = true;
				SpotSixOpen=false;
				tie+=1;
				PlayerTwo=false;
				PlayerOne=true;
				Destroy(hitB.collider);
		}
		
		if(SpotSevenOpen && (hitB.collider.tag=="SpotSeven")){
			   	audio.PlayOneShot(XAudio);
				Instantiate(X,new Vector3(-32,0,-32),Quaternion.identity);    
				SpotSevenplayerB = true;
				SpotSevenOpen =false;
				tie+=1;
				PlayerTwo=false;
				PlayerOne=true;
				Destroy(hitB.collider);
		}
		
		if(SpotEightOpen && (hitB.collider.tag=="SpotEight")){
			   	audio.PlayOneShot(XAudio);
				Instantiate(X,new Vector3(0,0,-32),Quaternion.identity);    
				SpotEightplayerB =true;
				SpotEightOpen = false;
				tie+=1;
				PlayerTwo=false;
				PlayerOne=true;
				Destroy(hitB.collider);
		}
		
		if(SpotNineOpen && (hitB.collider.tag=="SpotNine")){
			   	audio.PlayOneShot(XAudio);
				Instantiate(X,new Vector3(32,0,-32),Quaternion.identity);    
				SpotNineplayerB = true;
				SpotNineOpen = false;
				tie+=1;
				PlayerTwo=false;
				PlayerOne=true;
				Destroy(hitB.collider);
		}
		}
		}
		}
}
/// <summary>
/// Checks the eight rows, columns and diagonals for player one, then for player two. The first
/// complete line found instantiates a line prefab at its centre raised to y 10, marks the winner,
/// stops the other player's turn and clears SummonLine, which blocks every later check.
/// </summary>
public void Score(){

if(SpotOneplayerA==true && SpotTwoplayerA==true && SpotThreeplayerA==true && SummonLine ==true){
	// Undoes the winning move's count, so a ninth move that wins leaves tie at 8 and is not also
	// reported as a tie.
	tie-=1;
	// LineOne is used for the three rows, LineTwo for the three columns, and LineThree and
	// LineFour for the two diagonals; the position picks which row or column.
	Instantiate(LineOne,new Vector3(0,10,32),Quaternion.identity);
	// A player-one win is found on the frame after player one's move, when it is already player
	// two's turn, so clearing PlayerTwo leaves neither side able to click.
	PlayerTwo = false;
	PlayerOneWins = true;
	SummonLine = false;
}
if(SpotOneplayerA==true && SpotFourplayerA==true && SpotSevenplayerA==true && SummonLine==true){
	tie-=1;
	Instantiate(LineTwo,new Vector3(-32,10,0),Quaternion.identity);
	PlayerTwo = false;
	PlayerOneWins = true;
	SummonLine = false;
}
if(SpotOneplayerA==true && SpotFiveplayerA==true && SpotNineplayerA==true&& SummonLine==true){
	tie-=1;
	Instantiate(LineThree,new Vector3(0,10,0),Quaternion.identity);
	PlayerTwo = false;
	PlayerOneWins = true;
	SummonLine = false;
}
if(SpotTwoplayerA==true && SpotFiveplayerA==true && SpotEightplayerA==true && SummonLine==true){
	tie-=1;
	Instantiate(LineTwo,new Vector3(0,10,0),Quaternion.identity);
	PlayerTwo = false;
	PlayerOneWins = true;
	SummonLine = false;
}
if(SpotThreeplayerA==true && SpotSixplayerA==true && SpotNineplayerA==true&& SummonLine==true){
	tie-=1;
	Instantiate(LineTwo,new Vector3(32,10,0),Quaternion.identity);
	PlayerTwo = false;
	PlayerOneWins = true;
	SummonLine = false;
}
if(SpotThreeplayerA==true && SpotFiveplayerA==true && SpotSevenplayerA==true && SummonLine==true){
	tie-=1;
	Instantiate(LineFour,new Vector3(0,10,0),Quaternion.identity);
	PlayerTwo = false;
	PlayerOneWins = true;
	SummonLine = false;
}
if(SpotFourplayerA==true && SpotFiveplayerA==true && SpotSixplayerA==true && SummonLine==true){
	tie-=1;
	Instantiate(LineOne,new Vector3(0,10,0),Quaternion.identity);
	PlayerTwo = false;
	PlayerOneWins = true;
	SummonLine = false;
}
if(SpotSevenplayerA==true && SpotEightplayerA==true && SpotNineplayerA==true&& SummonLine==true){
	tie-=1;
	Instantiate(LineOne,new Vector3(0,10,-32),Quaternion.identity);
	PlayerTwo = false;
	PlayerOneWins = true;
	SummonLine = false;
}

if(SpotOneplayerB==true && SpotTwoplayerB==true && SpotThreeplayerB==true && SummonLine==true){
	tie-=1;
	Instantiate(LineOne,new Vector3(0,10,32),Quaternion.identity);
	PlayerOne = false;
	PlayerTwoWins = true;
	SummonLine = false;
}
if(SpotOneplayerB==true && SpotFourplayerB==true && SpotSevenplayerB==true && SummonLine==true){
	tie-=1;
	Instantiate(LineTwo,new Vector3(-32,10,0),Quaternion.identity);
	PlayerOne = false;
	PlayerTwoWins = true;
	SummonLine = false;
}
if(SpotOneplayerB==true && SpotFiveplayerB==true && SpotNineplayerB==true && SummonLine==true){
	tie-=1;
	Instantiate(LineThree,new Vector3(0,10,0),Quaternion.identity);
	PlayerOne = false;
	PlayerTwoWins = true;
	SummonLine = false;
}
if(SpotTwoplayerB==true && SpotFiveplayerB==true && SpotEightplayerB==true && SummonLine==true){
	tie-=1;
	Instantiate(LineTwo,new Vector3(0,10,0),Quaternion.identity);
	PlayerOne = false;
	PlayerTwoWins = true;
	SummonLine = false;
}
if(SpotThreeplayerB==true && SpotSixplayerB==true && SpotNineplayerB==true && SummonLine==true){
	tie-=1;
	Instantiate(LineTwo,new Vector3(32,10,0),Quaternion.identity);
	PlayerOne = false;
	PlayerTwoWins = true;
	SummonLine = false;
}
if(SpotThreeplayerB==true && SpotFiveplayerB==true && SpotSevenplayerB==true && SummonLine==true){
	tie-=1;
	Instantiate(LineFour,new Vector3(0,10,0),Quaternion.identity);
	PlayerOne = false;
	PlayerTwoWins = true;
	SummonLine = false;
}
if(SpotFourplayerB==true && SpotFiveplayerB==true && SpotSixplayerB==true && SummonLine==true){
	tie-=1;
	Instantiate(LineOne,new Vector3(0,10,0),Quaternion.identity);
	PlayerOne = false;
	PlayerTwoWins = true;
	SummonLine = false;
}
if(SpotSevenplayerB==true && SpotEightplayerB==true && SpotNineplayerB==true && SummonLine==true){
	tie-=1;
	Instantiate(LineOne,new Vector3(0,10,-32),Quaternion.identity);
	PlayerOne = false;
	PlayerTwoWins = true;
	SummonLine = false;
}
// Nine counted placements with no win subtracted mean a full board, which is a tie.
if(tie == 9)
TieGame = true;
}

/// <summary>
/// Hands the move to player two without placing a piece.
/// </summary>
public void Turn(){
	PlayerOne =false;
	PlayerTwo = true;
}	
/// <summary>
/// Window function passed to GUILayout.Window below.
/// </summary>
public void DoMyWindow (int windowID) {
if (GUILayout.Button ("Play Again"))
ProgressLoadingLevel.loadLevel(Application.loadedLevel);
if (GUILayout.Button ("Quit"))
ProgressLoadingLevel.loadLevel("Main Menu");
// Only the top 20 pixels act as a drag handle; the 10000 width spans any window width.
GUI.DragWindow(new Rect(0, 0, 10000, 20));
}

/// <summary>
/// Once a result flag is set, this runs on every GUI pass. It keeps sending Stop to both indicators
/// and redraws the result window, while CountResult lets the result be added to Counter only on the
/// first pass.
/// </summary>
public void OnGUI() {
	if(PlayerOneWins){
			GameObject.Find("PlayerOne").SendMessage("Stop");
			GameObject.Find("PlayerTwo").SendMessage("Stop");
	if(CountResult==true){
		Counter.PlayerOneWins+=1;
		WinDelay = true;
		CountResult=false;
	}
			GUI.skin = myskin;
			// The returned rect is stored so a drag keeps the window moved on later frames.
			windowRect = GUILayout.Window(0, windowRect, DoMyWindow, "Player One Won");

		}
		else if(PlayerTwoWins){
			GameObject.Find("PlayerOne").SendMessage("Stop");
			GameObject.Find("PlayerTwo").SendMessage("Stop");
	if(CountResult==true){
		Counter.PlayerTwoWins+=1;
		WinDelay =true;
		CountResult=false;
	     }
			GUI.skin = myskin;
			windowRect = GUILayout.Window(0, windowRect, DoMyWindow, "Player Two Won");

		}
		else if(TieGame){
			GameObject.Find("PlayerOne").SendMessage("Stop");
			GameObject.Find("PlayerTwo").SendMessage("Stop");
	if(CountResult==true ){
		Counter.Tie+=1;
		TieDelay = true;
		CountResult=false;
	}
			GUI.skin = myskin;
			windowRect = GUILayout.Window(0, windowRect, DoMyWindow, "\t\tTie");

		}
}
/// <summary>
/// Each flag is cleared before the wait, so the many coroutines that Update starts see it false
/// afterwards and the clip plays once, about 0.2 seconds after the result is recorded.
/// </summary>
public IEnumerator Sound(){
if(WinDelay==true){
WinDelay = false;
yield return new WaitForSeconds(0.2f);
audio.PlayOneShot(WinAudio);
}
if(TieDelay==true)
{
TieDelay = false;
yield return new WaitForSeconds(0.2f);
audio.PlayOneShot(TieAudio);
}
}
}

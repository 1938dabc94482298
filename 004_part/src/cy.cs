/*
 * A player-versus-computer tic-tac-toe minigame. A click on a tagged board spot places a Circle,
 * and after Delay seconds Computerdelay sets Computer, so that Update calls Pick, which tries one
 * random spot per frame until it places an X. Every cell is tracked by three flags: open,
 * player-owned and computer-owned. Score checks the eight lines for each side and counts placed
 * marks for a tie. OnGUI then records the result once into Counter, CurrentMiniGame and
 * ProfilePrefs and schedules Finish.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class cy : MonoBehaviour
{
	/// <summary>
	/// Prefab spawned for each computer move; Circle is spawned for each player move.
	/// </summary>
	public Transform X;
	public Transform Circle;
	/// <summary>
	/// Line prefabs drawn over a winning line: LineOne for rows, LineTwo for columns, LineThree and
	/// LineFour for the two diagonals.
	/// </summary>
	public Transform LineOne;
	public Transform LineTwo;
	public Transform LineThree;
	public Transform LineFour;
	/// <summary>
	/// Cleared by the first win found in Score, so at most one line prefab is spawned and only one
	/// side can win.
	/// </summary>
	bool SummonLine = true;
	public GUISkin myskin;
	public Rect windowRect = new Rect( 275, 200, 200, 100 );
	bool PlayerWins;
	bool ComputerWins;
	/// <summary>
	/// Number of marks placed, minus one when a win is found; TieGame is set when it reaches 9.
	/// </summary>
	float tie;
	private bool TieGame;
	bool Player = true;
	bool Computer;
	private Transform ComputerSpawn;
	bool firstRun = true;
	/// <summary>
	/// Lets OnGUI update the counters and CurrentMiniGame only once, because OnGUI runs many times
	/// per frame after the game ends.
	/// </summary>
	bool resultUnrecorded = true;
	/// <summary>
	/// Set when a player move starts Computerdelay, and cleared by that coroutine when it hands the
	/// turn to the computer.
	/// </summary>
	bool awaitingComputer;
	/// <summary>
	/// Cells are numbered row by row from the top left. In world space, One is at (-32, 0, 32),
	/// Five at the origin and Nine at (32, 0, -32).
	/// </summary>
	bool SpotOneOpen = true;
	bool SpotTwoOpen = true;
	bool SpotThreeOpen = true;
	bool SpotFourOpen = true;
	bool SpotFiveOpen = true;
	bool SpotSixOpen = true;
	bool SpotSevenOpen = true;
	bool SpotEightOpen = true;
	bool SpotNineOpen = true;
	bool SpotOnePlayer;
	bool SpotTwoPlayer;
	bool SpotThreePlayer;
	bool SpotFourPlayer;
	bool SpotFivePlayer;
	bool SpotSixPlayer;
	bool SpotSevenPlayer;
	bool SpotEightPlayer;
	bool SpotNinePlayer;
	bool SpotOneComputer;
	bool SpotTwoComputer;
	bool SpotThreeComputer;
	bool SpotFourComputer;
	bool SpotFiveComputer;
	bool SpotSixComputer;
	bool SpotSevenComputer;
	bool SpotEightComputer;
	bool SpotNineComputer;
	/// <summary>
	/// Seconds the computer waits after a player move before it may pick.
	/// </summary>
	public int Delay = 1;
	public float TimerCount;
	bool WinDelay;
	bool TieDelay;
	bool CloseDelay;
	public AudioClip CircleAudio;
	public AudioClip XAudio;
	public AudioClip WinAudio;
	public AudioClip TieAudio;

	void Awake() 
	{
		// On a freshly created component firstRun is always true here. The block saves the current
		// totals, advances Counter.turn and resets the timer.
		if(firstRun == true)
		{	
			TimerCount = 0;
			ProfilePrefs.SetFloat("PlayerOne", Counter.PlayerOneWins);
			ProfilePrefs.SetFloat("PlayerTwo", Counter.PlayerTwoWins);
			ProfilePrefs.SetFloat("Computer", Counter.Computer);
			ProfilePrefs.SetFloat("Tie", Counter.Tie);				
			Counter.turn++;
			firstRun = false;
		}
	}		
	void Update ()
	{	
		// Score runs before the click is handled, so a mark placed in this frame is scored on the
		// next frame.
		Timer();	
		Score();
		// A new Sound coroutine starts every frame. Only the one that finds a delay flag set does
		// anything, because it clears the flag before waiting.
		StartCoroutine(Sound());
					
		// Clicks count only while Player is true. It is cleared after a move and after any result,
		// and set again by Pick.
		if(Player == true && Input.GetMouseButtonDown(0))
			{
				RaycastHit hit = new RaycastHit();
				
				// A click that hits no collider is ignored.
				if( ! Physics.Raycast( camera.ScreenPointToRay(Input.mousePosition), out hit ) )
				{return;}
				// Each cell's collider has its own tag, so at most one of these nine blocks runs
				// per click.
				if(SpotOneOpen == true && hit.collider.tag == "SpotOne")
				{	
					audio.PlayOneShot(CircleAudio);
					Instantiate(Circle, new Vector3(-32.0f, 0, 32.0f), Quaternion.identity);
					SpotOnePlayer = true;
					SpotOneOpen = false;

					Player = false;
					StartCoroutine(Computerdelay());
					awaitingComputer = true;
					tie = tie + 1;
					// Removing the collider means later raycasts cannot hit this cell again.
					Destroy(hit.collider);
				}
				
				if(SpotTwoOpen == true && hit.collider.tag == "SpotTwo")
				{
					audio.PlayOneShot(CircleAudio);
					Instantiate(Circle, new Vector3(0, 0, 32.0f), Quaternion.identity);
					SpotTwoPlayer = true;
					SpotTwoOpen = false;
					Player = false;
					StartCoroutine(Computerdelay());
					awaitingComputer = true;
					tie = tie + 1;
					Destroy(hit.collider);
				}
				
				if(SpotThreeOpen == true && hit.collider.tag == "SpotThree")
				{
					audio.PlayOneShot(CircleAudio);
					Instantiate(Circle, new Vector3(32.0f, 0, 32.0f), Quaternion.identity);
					SpotThreePlayer = true;
					SpotThreeOpen = false;
					Player = false;
					StartCoroutine(Computerdelay());
					awaitingComputer =true;
					tie = tie + 1;
					Destroy(hit.collider);
				}
				
				if(SpotFourOpen == true && hit.collider.tag == "SpotFour")
				{
					audio.PlayOneShot(CircleAudio);
					Instantiate(Circle, new Vector3(-32.0f, 0, 0), Quaternion.identity);
					SpotFourPlayer = true;
					SpotFourOpen = false;
					Player = false;
					StartCoroutine(Computerdelay());
					awaitingComputer =true;
					tie = tie + 1;
					Destroy(hit.collider);
				}
				
				if(SpotFiveOpen == true && hit.collider.tag == "SpotFive")
				{
					audio.PlayOneShot(CircleAudio);
					Instantiate(Circle, new Vector3(0, 0, 0), Quaternion.identity);
					SpotFivePlayer = true;
					SpotFiveOpen = false;
					Player = false;
					StartCoroutine(Computerdelay());
					awaitingComputer =true;
					tie = tie + 1;
					Destroy(hit.collider);
				}
				
				if(SpotSixOpen == true && hit.collider.tag == "SpotSix")
				{	
					audio.PlayOneShot(CircleAudio);
					Instantiate(Circle, new Vector3(32.0f, 0, 0), Quaternion.identity);
					SpotSixPlayer = true;
					SpotSixOpen = false;
					Player = false;
					StartCoroutine(Computerdelay());
					awaitingComputer =true;
					tie = tie + 1;
					Destroy(hit.collider);
				}
				
				if(SpotSevenOpen == true && hit.collider.tag == "SpotSeven")
				{	
					audio.PlayOneShot(CircleAudio);
					Instantiate(Circle, new Vector3(-32.0f, 0, -32.0f), Quaternion.identity);
					SpotSevenPlayer = true;
					SpotSevenOpen = false;
					Player = false;
					StartCoroutine(Computerdelay());
					awaitingComputer =true;
					tie = tie + 1;
					Destroy(hit.collider);
				}
				
				if(SpotEightOpen == true && hit.collider.tag == "SpotEight")
				{	
					audio.PlayOneShot(CircleAudio);
					Instantiate(Circle, new Vector3(0, 0, -32.0f), Quaternion.identity);
					SpotEightPlayer = true;
					SpotEightOpen = false;
					Player = false;
					StartCoroutine(Computerdelay());
					awaitingComputer =true;
					tie = tie + 1;
					Destroy(hit.collider);
				}
				
				if(SpotNineOpen == true && hit.collider.tag == "SpotNine")
				{	
					audio.PlayOneShot(CircleAudio);
					Instantiate(Circle, new Vector3(32.0f, 0, -32.0f), Quaternion.identity);
					SpotNinePlayer = true;
					SpotNineOpen = false;
					Player = false;
					StartCoroutine(Computerdelay());
					awaitingComputer =true;
					tie = tie + 1;
					Destroy(hit.collider);
				}
			}

		// Pick does nothing when the chosen cell is taken, so Computer stays true and Pick tries
		// again every frame until it finds an open cell.
		if(Computer == true)
			{
				Pick();
			}

	}
	void Pick()
	{
		// The integer overload excludes the upper bound, so pick is 1 to 9, one value per cell.
		int pick = Random.Range(1, 10);
		
		if(pick == 1)
		{
			if(SpotOneOpen == true)
			{ 
			audio.PlayOneShot(XAudio);
			
			Instantiate(X, new Vector3(-32.0f, 0, 32.0f), Quaternion.identity);
			// Sends a "Destroy" message to the scene object named after the cell number.
			GameObject.Find("1").SendMessage("Destroy");
			SpotOneComputer = true;
			SpotOneOpen = false;
			Computer = false;
			Player = true;
			tie = tie + 1;
			}
		}
		
		else if(pick == 2)
		{
			if (SpotTwoOpen == true)
			{
			audio.PlayOneShot(XAudio);
			Instantiate(X, new Vector3(0, 0, 32.0f), Quaternion.identity);
			GameObject.Find("2").SendMessage("Destroy");
			SpotTwoComputer = true;
			SpotTwoOpen = false;
			Computer = false;
			Player = true;
			tie = tie + 1;
			}		
		}	
		else if(pick == 3)
		{
			if (SpotThreeOpen == true)
			{
			audio.PlayOneShot(XAudio);	
			Instantiate(X, new Vector3(32.0f, 0, 32.0f), Quaternion.identity);
			GameObject.Find("3").SendMessage("Destroy");
			SpotThreeComputer = true;
			SpotThreeOpen = false;
			tie = tie + 1;
			Player = true;
			Computer = false;
			}
		}			
		else if(pick == 4)
		{
			if (SpotFourOpen == true)
			{
			audio.PlayOneShot(XAudio);
			Instantiate(X, new Vector3(-32.0f, 0, 0), Quaternion.identity);
			GameObject.Find("4").SendMessage("Destroy");
			SpotFourComputer = true;
			SpotFourOpen = false;
			tie = tie + 1;
			Player = true;
			Computer = false;
			}			
		}
		
		else if(pick == 5)
		{ 
			if (SpotFiveOpen == true)
			{
			audio.PlayOneShot(XAudio);
				Instantiate(X, new Vector3(0, 0, 0), Quaternion.identity);
				GameObject.Find("5").SendMessage("Destroy");
				SpotFiveComputer = true;
				SpotFiveOpen = false;
				tie = tie + 1;
				Player = true;
				Computer = false;
			}				
		}

		else if(pick == 6)
		{
			if (SpotSixOpen == true)
			{
			audio.PlayOneShot(XAudio);
				Instantiate(X, new Vector3(32.0f, 0, 0), Quaternion.identity);
				GameObject.Find("6").SendMessage("Destroy");
				SpotSixComputer = true;
				SpotSixOpen = false;
				tie = tie + 1;
				Player = true;
				Computer = false;
			}					
		}
		
		else if(pick == 7)
		{
			if (SpotSevenOpen == true)
			{
			audio.PlayOneShot(XAudio);
				Instantiate(X, new Vector3(-32.0f, 0, -32.0f), Quaternion.identity);
				GameObject.Find("7").SendMessage("Destroy");
				SpotSevenComputer = true;
                SpotSevenOpen = false;
				tie = tie + 1;
				Player = true;
				Computer = false;
			}			
		}
		
		else if(pick == 8)
		{
			if (SpotEightOpen == true)
			{
			audio.PlayOneShot(XAudio);
				Instantiate(X, new Vector3(0, 0, -32.0f), Quaternion.identity);
				GameObject.Find("8").SendMessage("Destroy");
				SpotEightComputer = true;
				SpotEightOpen = false;
				tie = tie +1;
				Player = true;
				Computer = false;
			}		
		}
		else
		{ 
			if (SpotNineOpen == true)
			{
			audio.PlayOneShot(XAudio);
				Instantiate(X, new Vector3(32.0f, 0, -32.0f), Quaternion.identity);
				GameObject.Find("9").SendMessage("Destroy");
				SpotNineComputer = true;
				SpotNineOpen = false;
				tie = tie + 1;
				Player = true;
				Computer = false;
			}			
		}
	}
	/// <summary>
	/// Another way to give the computer its turn. Unlike Computerdelay, it does not check
	/// awaitingComputer.
	/// </summary>
	void Turn()
	{
		Computer = true;
	}
	void Timer()
	{
		// Counts elapsed seconds up from zero and copies the total into CurrentMiniGame.TimeLeft
		// every frame.
		TimerCount += Time.deltaTime;
		CurrentMiniGame.TimeLeft = TimerCount;
	}

	void Score()
	{
		// Each player line check needs SummonLine, so once a line is found every later check
		// fails, including those in later frames.
		if(SpotOnePlayer == true && SpotTwoPlayer == true && SpotThreePlayer == true && SummonLine == true)
		{	
				// The win subtracts one from the mark count so that a win on the ninth mark is not
				// also counted as a tie. For example, tie reaches 9 on the last click, becomes 8
				// here, and the check below fails.
				tie = tie - 1;
				Instantiate(LineOne, new Vector3(0, 10, 32), Quaternion.identity);	
				PlayerWins = true;
				SummonLine = false;			
		}
		if(SpotOnePlayer == true && SpotFourPlayer == true && SpotSevenPlayer == true && SummonLine == true)
		{	
				tie = tie - 1;
				Instantiate(LineTwo, new Vector3(-32, 10, 0), Quaternion.identity);
				PlayerWins = true;
				SummonLine = false;
		}
		if(SpotOnePlayer == true && SpotFivePlayer == true && SpotNinePlayer == true && SummonLine == true)
		{	
				tie = tie - 1;
				Instantiate(LineThree, new Vector3(0, 10, 0), Quaternion.identity);	
				PlayerWins = true;
				SummonLine = false;
		}
		if(SpotTwoPlayer == true && SpotFivePlayer == true && SpotEightPlayer == true && SummonLine == true)
		{	
				tie = tie - 1;
				Instantiate(LineTwo, new Vector3(0, 10, 0), Quaternion.identity);	
				PlayerWins = true;
				SummonLine = false;			
		}
		if(SpotThreePlayer == true && SpotSixPlayer == true && SpotNinePlayer == true && SummonLine == true)
		{	
				tie = tie -1;
				Instantiate(LineTwo, new Vector3(32, 10, 0), Quaternion.identity);
				PlayerWins = true;
				SummonLine = false;
		}
		if(SpotThreePlayer == true && SpotFivePlayer == true && SpotSevenPlayer == true && SummonLine == true)
		{	
				tie = tie - 1;
				Instantiate(LineFour, new Vector3(0, 10, 0), Quaternion.identity);	
				PlayerWins = true;
				SummonLine = false;			
		}
		if(SpotFourPlayer == true && SpotFivePlayer == true && SpotSixPlayer == true && SummonLine == true)
		{	
				tie = tie - 1;
				Instantiate(LineOne, new Vector3(0, 10, 0), Quaternion.identity);
				PlayerWins = true;
				SummonLine = false;
		}
		if(SpotSevenPlayer == true && SpotEightPlayer == true && SpotNinePlayer == true && SummonLine == true)
		{	
				tie = tie - 1;
				Instantiate(LineOne, new Vector3(0, 10, -32), Quaternion.identity);	
				PlayerWins = true;
				SummonLine = false;
		}
		if(SpotOneComputer == true && SpotTwoComputer == true && SpotThreeComputer == true && SummonLine == true)
		{	
				tie = tie - 1;
				Instantiate(LineOne, new Vector3(0, 10, 32), Quaternion.identity);
				ComputerWins = true;
				SummonLine = false;	
		}
		if(SpotOneComputer == true && SpotFourComputer == true && SpotSevenComputer == true && SummonLine == true)
		{	
				tie = tie - 1;
				Instantiate(LineTwo, new Vector3(-32, 10, 0), Quaternion.identity);
				ComputerWins = true;
				SummonLine = false;
		}
		if(SpotOneComputer == true && SpotFiveComputer == true && SpotNineComputer == true && SummonLine == true)
		{	
				tie = tie - 1;
				Instantiate(LineThree, new Vector3(0, 10, 0), Quaternion.identity);
				ComputerWins = true;
				SummonLine = false;
		}
		if(SpotTwoComputer == true && SpotFiveComputer == true && SpotEightComputer == true && SummonLine == true)
		{	
				tie = tie - 1;
				Instantiate(LineTwo, new Vector3(0, 10, 0), Quaternion.identity);
				ComputerWins = true;
				SummonLine = false;
		}
		if(SpotThreeComputer == true && SpotSixComputer == true && SpotNineComputer == true && SummonLine == true)
		{	
				tie = tie - 1;
				Instantiate(LineTwo, new Vector3(32, 10, 0), Quaternion.identity);
				ComputerWins = true;
				SummonLine = false;
		}
		if(SpotThreeComputer == true && SpotFiveComputer == true && SpotSevenComputer == true && SummonLine == true)
		{	
				tie = tie - 1;
				Instantiate(LineFour, new Vector3(0, 10, 0), Quaternion.identity);
				ComputerWins = true;
				SummonLine = false;
		}
		if(SpotFourComputer == true && SpotFiveComputer == true && SpotSixComputer == true && SummonLine == true)
		{	
				tie = tie - 1;
				Instantiate(LineOne, new Vector3(0, 10, 0), Quaternion.identity);
				ComputerWins = true;
				SummonLine = false;
		}
		if(SpotSevenComputer == true && SpotEightComputer == true && SpotNineComputer == true && SummonLine == true)
		{	
				tie = tie - 1;
				Instantiate(LineOne, new Vector3(0, 10, -32), Quaternion.identity);
				ComputerWins = true;
				SummonLine = false;
		}
		
		// Only exactly 9 sets TieGame. That happens when all nine cells are filled with no line
		// found.
		if(tie == 9)
		{
			TieGame = true;
		}
	}
	
	/// <summary>
	/// Started by each player move. After Delay seconds it passes the turn to the computer only if
	/// awaitingComputer is still set.
	/// </summary>
	IEnumerator Computerdelay()
	{
		yield return new WaitForSeconds(Delay);
		
		if(awaitingComputer == true)
		{
		Computer = true;
		awaitingComputer = false;	
		}
	}
	
	/// <summary>
	/// Window callback with two buttons, one that reloads the current level and one that loads
	/// "Main Menu". The top 20-pixel strip is the drag handle.
	/// </summary>
	void DoMyWindow(int windowID)
	{		
		if (GUILayout.Button("Play Again"))
			ProgressLoadingLevel.loadLevel(Application.loadedLevel);
		
		if (GUILayout.Button("Quit"))
			ProgressLoadingLevel.loadLevel("Main Menu");
		
		GUI.DragWindow( new Rect( 0, 0, 10000, 20 ) );
	}
	
	/// <summary>
	/// Once a side wins, both turn flags are cleared every pass, which stops any further clicks or
	/// computer picks.
	/// </summary>
	void OnGUI()
	{
		if(PlayerWins == true)
		{
			Computer = false;
			Player = false;
			if(resultUnrecorded == true)
			{
			Counter.PlayerOneWins++;
			WinDelay = true;
			resultUnrecorded = false;
			// A player win scores one more than the level index, so LevelIndex 2 gives Score 3. A
			// loss or a tie scores 0.
			CurrentMiniGame.Score = CurrentMiniGame.LevelIndex + 1;
			CurrentMiniGame.Won = true;
			}
			GUI.skin = myskin;
		}
		
		if(ComputerWins == true)
		{
			Player = false;
			Computer = false;
			if(resultUnrecorded == true)
			{
			Counter.Computer++;
			WinDelay = true;
			resultUnrecorded = false;
			CurrentMiniGame.Score = 0;
			CurrentMiniGame.Won = false;
			}
			GUI.skin = myskin;
		}

		if(TieGame == true)
		{
			if(resultUnrecorded == true)
			{
			Counter.Tie++;
			// TieDelay makes the next Sound coroutine play TieAudio; WinDelay does the same for
			// WinAudio.
			TieDelay = true;
			resultUnrecorded = false;
			CurrentMiniGame.Score = 0;
			CurrentMiniGame.Won = false;
			}
			GUI.skin = myskin;
		}
		// This block runs on every OnGUI pass after the game ends. It schedules Finish again each
		// time, and Finish only sets the same flag, and it saves the totals again.
		if(PlayerWins == true  || ComputerWins == true || TieGame == true)
		{
			Invoke("Finish", 0.5f);
				ProfilePrefs.SetFloat("PlayerOne", Counter.PlayerOneWins);
				ProfilePrefs.SetFloat("PlayerTwo", Counter.PlayerTwoWins);				
				ProfilePrefs.SetFloat("Computer", Counter.Computer);
				ProfilePrefs.SetFloat("Tie", Counter.Tie);		
		}
	}
	/// <summary>
	/// Marks the minigame as finished for CurrentMiniGame, half a second after the result.
	/// </summary>
	void Finish()
	{
		CurrentMiniGame.Finished = true;
	}
	
	IEnumerator Sound()
	{
		// The flag is cleared before the wait, so a coroutine started on the next frame finds it
		// false and does not play the sound again.
		if(WinDelay == true)
		{
			WinDelay = false;
			yield return new WaitForSeconds(0.2f);
			audio.PlayOneShot(WinAudio);
		}
		if(TieDelay == true)
		{
			TieDelay = false;
			yield return new WaitForSeconds(0.2f);
			audio.PlayOneShot(TieAudio);
		}
	}
}

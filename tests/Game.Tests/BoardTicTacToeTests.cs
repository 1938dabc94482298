/*
 * Lays out a three-by-three board of tagged colliders under a top-down camera and plays TicTacToe
 * on it with simulated mouse clicks. Each test checks the marks drawn, the win lines, the static
 * Counter tallies and the CurrentMiniGame result for whichever game component the board is built
 * with. Board<T> adds that component to the camera and fills its six prefab fields by reflection.
 * Pos turns spot numbers into cell centres, and Click aims the mouse at them. The constructor
 * clears ProfilePrefs and the Counter and CurrentMiniGame statics, because they outlive a test.
 */
using UnityEngine;
using Xunit;
using static Scene;

// TicTacToe: two players (dj), the easy computer (cy), the scripted computer (de), Counter and the mode buttons.
public class BoardTicTacToeTests
{
	/// <summary>
	/// Tags[i - 1] is the tag of the cell named i.
	/// </summary>
	static readonly string[] Tags = { "SpotOne", "SpotTwo", "SpotThree", "SpotFour", "SpotFive", "SpotSix", "SpotSeven", "SpotEight", "SpotNine" };
	Camera cam;

	public BoardTicTacToeTests()
	{
		Host.Reset();
		ProfilePrefs.DeleteAll();
		Counter.PlayerOneWins = Counter.PlayerTwoWins = Counter.Computer = Counter.Tie = Counter.turn = 0;
		CurrentMiniGame.ScoreFactor = 1; CurrentMiniGame.Score = 0; CurrentMiniGame.LevelIndex = 0;
		CurrentMiniGame.Won = false; CurrentMiniGame.Finished = false;
	}

	// The board as the scene has it: cells named 1..9 with tagged colliders 32 units apart, the game camera above them.
	T Board<T>() where T : MonoBehaviour
	{
		for (int i = 1; i <= 9; i++)
		{
			GameObject cell = new GameObject(i.ToString(), typeof(BoxCollider), typeof(CursorChanger));
			cell.tag = Tags[i - 1];
			cell.transform.position = Pos(i);
			((BoxCollider)cell.collider).size = new Vector3(30, 1, 30);
		}
		GameObject camera = new GameObject("GameCamera", typeof(Camera), typeof(AudioSource));
		camera.transform.position = new Vector3(0, 100, 0);
		// The camera sits 100 units up and is turned 90 degrees about x to look straight down, so
		// screen points land on the board's XZ plane.
		camera.transform.rotation = Quaternion.Euler(90, 0, 0);
		cam = camera.camera;
		T game = camera.AddComponent<T>();
		// The fields are looked up by name, so each T needs public fields with these six names;
		// GetField returns null for a missing one, and SetValue then throws.
		foreach (string f in new[] { "X", "Circle", "LineOne", "LineTwo", "LineThree", "LineFour" })
			typeof(T).GetField(f).SetValue(game, Host.Placeholder(typeof(Transform), f));
		return game;
	}

	/// <summary>
	/// Spot 1 maps to (-32, 0, 32), spot 5 to the origin and spot 9 to (32, 0, -32). Spots run left
	/// to right in x and top to bottom in z.
	/// </summary>
	static Vector3 Pos(int spot) { return new Vector3(((spot - 1) % 3 - 1) * 32f, 0, (1 - (spot - 1) / 3) * 32f); }

	void Click(int spot) { MouseClick(cam, Pos(spot)); }

	/// <summary>
	/// The tests count a cell as open while it still has a collider and as taken once the collider
	/// is gone.
	/// </summary>
	static bool Open(int spot) { return GameObject.Find(spot.ToString()).collider != null; }

	void TwoPlayers(params int[] spots)
	{
		// The two player objects are created before the board so they already exist when the game
		// component starts.
		new GameObject("PlayerOne", typeof(MeshRenderer), typeof(BlinkingRenderer));
		new GameObject("PlayerTwo", typeof(MeshRenderer), typeof(BlinkingRenderer));
		Board<dj>();
		foreach (int spot in spots) Click(spot);
	}

	[Fact]
	public void TwoPlayers_TakeTurnsAndTheFirstRowWins()
	{
		// Clicks alternate, with Circle first: Circle takes 1, 2 and 3, and X takes 4 and 5, so
		// the top row wins.
		TwoPlayers(1, 4, 2, 5, 3);
		Assert.Equal(3, Count("Circle(Clone)"));
		Assert.Equal(2, Count("X(Clone)"));
		Assert.Equal(1, Count("LineOne(Clone)"));
		Assert.Equal(1, Counter.PlayerOneWins);
		Assert.Contains(Host.Controls, c => c.text == "Player One Won");
		Host.Click("Quit");
		Host.Frame();
		Assert.Equal("Main Menu", Application.loadedLevelName);
	}

	[Fact]
	public void TwoPlayers_AFullBoardWithoutALineIsATie_ButALineOnTheLastMarkIsAWin()
	{
		// Circle ends with 1, 3, 4, 8 and 9, and X with 2, 5, 6 and 7; no row, column or diagonal
		// is all one mark, so the game is a tie.
		TwoPlayers(1, 2, 3, 5, 4, 6, 8, 7, 9);
		Assert.Equal(1, Counter.Tie);
		Assert.Equal(0, Count("LineOne(Clone)") + Count("LineTwo(Clone)") + Count("LineThree(Clone)") + Count("LineFour(Clone)"));
		Assert.Contains(Host.Controls, c => c.text == "\t\tTie");

		Host.Reset();
		// Here Circle's ninth mark, on 3, completes the row 1-2-3, so a full board still counts as
		// a win. Tie stays at 1 because Host.Reset leaves the Counter statics alone.
		TwoPlayers(1, 4, 2, 5, 6, 8, 7, 9, 3);
		Assert.Equal(1, Counter.PlayerOneWins);
		Assert.Equal(1, Counter.Tie);
	}

	[Fact]
	public void TwoPlayers_ATakenCellTakesNoSecondMark()
	{
		// The second click on the taken centre draws nothing, so no cross follows either.
		TwoPlayers(5, 5);
		Assert.Equal(1, Count("Circle(Clone)"));
		Assert.Equal(0, Count("X(Clone)"));
	}

	[Fact]
	public void EasyComputer_AnswersAfterItsDelayOnAnOpenCell_AndTheGameEndsWithOneResult()
	{
		Board<cy>();
		Click(5);
		// The computer's cross is not drawn at once; it appears within 60 frames, which leaves 7
		// of the 9 cells open.
		Assert.Equal(0, Count("X(Clone)"));
		Host.Frames(60);
		Assert.Equal(1, Count("X(Clone)"));
		Assert.Equal(7, System.Linq.Enumerable.Count(System.Linq.Enumerable.Range(1, 9), Open));

		// Each turn clicks the lowest-numbered open cell, for up to four more turns or until the
		// game ends.
		for (int turn = 0; turn < 4 && !CurrentMiniGame.Finished; turn++)
		{
			int crosses = Count("X(Clone)");
			Click(System.Linq.Enumerable.First(System.Linq.Enumerable.Range(1, 9), Open));
			// After its 1 s delay the computer draws a random cell each frame until it hits an open one (few are left late
			// in the game): wait for its cross or the end, then for the result to be handed over.
			for (int i = 0; i < 1000 && Count("X(Clone)") == crosses && !CurrentMiniGame.Finished; i++) Host.Frame();
			Host.Frames(30);
		}
		Assert.True(CurrentMiniGame.Finished);
		// Exactly one of the three tallies is raised. Won and the score of 1 follow only from a
		// win by player one, and the Computer tally is saved to ProfilePrefs as a float.
		Assert.Equal(1, Counter.PlayerOneWins + Counter.Computer + Counter.Tie);
		Assert.Equal(Counter.PlayerOneWins == 1, CurrentMiniGame.Won);
		Assert.Equal(Counter.PlayerOneWins == 1 ? 1 : 0, CurrentMiniGame.Score);
		Assert.Equal((float)Counter.Computer, ProfilePrefs.GetFloat("Computer"));
	}

	[Fact]
	public void ScriptedComputer_TakesTheCentre_AndWinsWhenTheDiagonalIsLeftOpen()
	{
		// Each reply is checked after 55 frames. The player takes 1, 2 and 4; the computer answers
		// with 5, then 3, then 7, which completes the 3-5-7 diagonal and draws LineFour.
		Board<de>();
		Click(1);
		Host.Frames(55);
		Assert.False(Open(5));
		Click(2);
		Host.Frames(55);
		Assert.False(Open(3));
		Click(4);
		Host.Frames(55);
		Assert.Equal(3, Count("X(Clone)"));
		Assert.False(Open(7));
		Assert.Equal(1, Counter.Computer);
		Assert.Equal(1, Count("LineFour(Clone)"));
		Assert.True(CurrentMiniGame.Finished);
		Assert.False(CurrentMiniGame.Won);
	}

	[Fact]
	public void Counter_GivesTheScriptedComputerTheFirstMoveOfEverySecondGame()
	{
		new GameObject("Counter", typeof(Counter));
		GameObject display = new GameObject("Score", typeof(TextMesh), typeof(ScoreDisplay));
		display.GetComponent<ScoreDisplay>().Computer = true;
		// With turn set to 1 the computer is expected to move first: it takes the centre within
		// two frames and turn is back to 0.
		Counter.turn = 1;
		Counter.Computer = 2;
		Board<de>();
		Host.Frames(2);
		Assert.False(Open(5));
		Assert.Equal(1, Count("X(Clone)"));
		Assert.Equal(0, Counter.turn);
		// The display marked Computer is expected to show the Computer tally, 2, as text.
		Assert.Equal("2", display.GetComponent<TextMesh>().text);
	}

	[Fact]
	public void ModeButtons_LoadTheirGame()
	{
		GameObject hard = new GameObject("OnePlayerHard", typeof(MeshRenderer), typeof(BoxCollider), typeof(GameModeButton));
		hard.GetComponent<GameModeButton>().OnePlayerHard = true;
		// Hovering is expected to turn the button green, and mouse-up to load the scene named like
		// the set flag.
		Host.Message("OnePlayerHard", "OnMouseEnter");
		Assert.Equal(Color.green, hard.renderer.material.color);
		Host.Message("OnePlayerHard", "OnMouseUp");
		Host.Frame();
		Assert.Equal(new[] { "OnePlayerHard" }, Host.Loads);
	}
}

/*
 * Plays 15×15 Connect5 against the computer through mouse clicks on board cells, reading game5's
 * static fields array, turn, move count and winner. Scene builds the camera, the cell trigger that
 * becomes 225 clones, the piece prefabs and the pattern table. Pos maps a board coordinate to a
 * cell's world position, and Click clicks there through that camera. In fields, 1 is a player
 * piece, 10 a computer piece and 0 an empty cell.
 */
using UnityEngine;
using Xunit;
using static Scene;

// Connect5 (15x15 gomoku) against the computer: clicks, the computer's answer, five in a row, the draw.
public class BoardConnect5Tests
{
	Camera cam;

	public BoardConnect5Tests()
	{
		Host.Reset();
		// Only these CurrentMiniGame values are reset, since the asserts read Won, Finished and
		// Score.
		CurrentMiniGame.ScoreFactor = 1; CurrentMiniGame.Score = 0; CurrentMiniGame.Won = false; CurrentMiniGame.Finished = false;
	}

	// The scene: the game object with its cell trigger and piece prefabs, the camera above the board. The computer
	// weighs only five in a row: its own ("b") highest, the player's ("r") next.
	game5 Scene()
	{
		GameObject camera = new GameObject("Main Camera", typeof(Camera));
		camera.tag = "MainCamera";
		camera.transform.position = new Vector3(0, 40, 0);
		camera.transform.rotation = Quaternion.Euler(90, 0, 0);
		cam = camera.camera;
		GameObject red = (GameObject)Host.Placeholder(typeof(GameObject), "red"), black = (GameObject)Host.Placeholder(typeof(GameObject), "black");
		GameObject cell = ((Component)Host.Placeholder(typeof(trig), "cell")).gameObject;
		cell.AddComponent<AudioSource>();
		((BoxCollider)cell.AddComponent(typeof(BoxCollider))).size = new Vector3(2, 1, 2);
		selection5 click = cell.AddComponent<selection5>();
		click.redPiece = red;
		GameObject root = new GameObject("game5", typeof(AudioSource));
		game5 game = root.AddComponent<game5>();
		game.trig = cell;
		game.selPrefab = (GameObject)Host.Placeholder(typeof(GameObject), "cursor");
		game.redPiece = red; game.blackPiece = black;
		game.rs = "r"; game.bs = "b";
		game.evalPatternsCPU = new[] { "bbbbb" }; game.patternValue = new[] { 1000 };
		game.evalPatternsPlayer = new[] { "rrrrr" }; game.patternValuePlayer = new[] { 500 };
		game.CPUStartMoves = new[] { "h8" };
		Host.Frame();
		return game;
	}

	/// <summary>
	/// Cell (8, 8) sits at the origin and each step is 2 units; for example, Pos(3, 4) = (-10, 0,
	/// -8).
	/// </summary>
	static Vector3 Pos(int x, int y) { return new Vector3((x - 8) * 2, 0, (y - 8) * 2); }

	void Click(int x, int y) { MouseClick(cam, Pos(x, y)); }

	[Fact]
	public void PlayerClicksACell_ThenTheComputerAnswersHalfASecondLater()
	{
		Scene();
		Assert.Equal(225, Count("cell(Clone)"));
		Click(3, 4);
		Assert.Equal(1, game5.fields[3, 4]);
		// After the click playerTurn is 10, the computer's turn. There is no black piece 20 frames
		// later, but there is one once playerTurn is back to 1, with moveCount 2. Clicking the
		// taken cell adds no piece.
		Assert.Equal(10, game5.playerTurn);
		Assert.Equal(1, Count("red(Clone)"));
		Assert.Equal(Pos(3, 4), GameObject.Find("red(Clone)").transform.position);
		Host.Frames(20);
		Assert.Equal(0, Count("black(Clone)"));
		for (int i = 0; i < 200 && game5.playerTurn != 1; i++) Host.Frame();
		Assert.Equal(1, Count("black(Clone)"));
		Assert.Equal(2, game5.moveCount);
		Click(3, 4);
		Assert.Equal(1, Count("red(Clone)"));
	}

	[Fact]
	public void FiveInARowWins_WithStarsByTheMovesMade()
	{
		Scene();
		// The player holds x 1 to 4 on row 1 and the computer x 1 to 4 on row 15. The click on (5,
		// 1) completes five, and with moveCount 8 the score is ThreeStarScore.
		for (int x = 1; x <= 4; x++) { game5.fields[x, 1] = 1; game5.fields[x, 15] = 10; }
		game5.moveCount = 8;
		Click(5, 1);
		Assert.Equal(1, game5.winner);
		Assert.True(CurrentMiniGame.Won);
		Assert.True(CurrentMiniGame.Finished);
		Assert.Equal(MiniGameScoreHandler.ThreeStarScore, CurrentMiniGame.Score);
	}

	[Fact]
	public void Computer_BlocksAFour_AndCompletesItsOwnFive()
	{
		Scene();
		// The player's four in column 5 is closed at y 9, so the block must go to y 4. Then the
		// computer's own four on row 12, closed at x 14, is finished at x 9 for a win by 10.
		for (int y = 5; y <= 8; y++) game5.fields[5, y] = 1;
		game5.fields[5, 9] = 10;
		game5.moveCount = 5;
		game5.playerTurn = 10;
		Host.Frames(30);
		Assert.Equal(10, game5.fields[5, 4]);

		for (int x = 10; x <= 13; x++) game5.fields[x, 12] = 10;
		game5.fields[14, 12] = 1;
		game5.playerTurn = 10;
		Host.Frames(30);
		Assert.Equal(10, game5.fields[9, 12]);
		Assert.Equal(10, game5.winner);
		Assert.False(CurrentMiniGame.Won);
		Assert.True(CurrentMiniGame.Finished);
	}

	[Fact]
	public void AFullBoardWithoutFiveIsADraw()
	{
		Scene();
		for (int x = 1; x <= 15; x++)
			for (int y = 1; y <= 15; y++) game5.fields[x, y] = (x + 2 * y) % 4 < 2 ? 1 : 10;
		game5.fields[15, 15] = 0;
		game5.moveCount = 224;
		Click(15, 15);
		Assert.Equal(100, game5.winner);
		Assert.True(CurrentMiniGame.Finished);
		Assert.False(CurrentMiniGame.Won);
	}
}

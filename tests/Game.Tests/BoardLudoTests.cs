/*
 * Plays Ludo on a straight test board: the die thrown by click or by the computer, tokens entering
 * on a six and moving, captures that send a token to its base, the turn passing, the winner, and
 * the seat screen. Scene builds 56 tagged fields, the bases of two sides, each side's token
 * template, the die and the CPU object. Throw and Pick drive one move, and the asserts read game's
 * statics turn, gameMode, diceNo, winner and f.
 */
using UnityEngine;
using Xunit;
using static Scene;

// Ludo: the seat screen, the die, entering and moving tokens, capturing, the computer player and the winner.
public class BoardLudoTests
{
	Camera cam;
	game board;
	dice die;

	public BoardLudoTests()
	{
		Host.Reset();
		CurrentMiniGame.ScoreFactor = 1; CurrentMiniGame.Score = 0; CurrentMiniGame.Won = false; CurrentMiniGame.Finished = false;
	}

	// The board: fields tagged 1..56 in a row, the bases b11..b24, side 1 human and side 2 the computer.
	void Scene()
	{
		GameObject camera = new GameObject("Main Camera", typeof(Camera));
		camera.tag = "MainCamera";
		camera.transform.position = new Vector3(0, 60, 0);
		camera.transform.rotation = Quaternion.Euler(90, 0, 0);
		cam = camera.camera;
		// Field f sits at x f − 28.5, so field 1 is at −27.5 and field 56 at 27.5, all on one line
		// under the camera.
		for (int f = 1; f <= 56; f++) new GameObject("field" + f) { tag = f.ToString() }.transform.position = new Vector3(f - 28.5f, 0, 0);
		for (int s = 1; s <= 2; s++)
			for (int b = 1; b <= 4; b++) new GameObject("b" + s + b).transform.position = new Vector3(b * 3, 0, s == 1 ? 10 : -10);
		GameObject root = new GameObject("game", typeof(AudioSource));
		// The game object stays inactive while its fields are filled, so game starts with the
		// seats, bases and templates already set.
		root.SetActive(false);
		board = root.AddComponent<game>();
		board.players = new int[5];
		board.p1base = new[] { "", "b11", "b12", "b13", "b14" };
		board.p2base = new[] { "", "b21", "b22", "b23", "b24" };
		// Side 1 starts on field 1 with 53 to 56 as home fields; side 2 starts on 15 with 11 to
		// 14.
		board.p1o = Token("P1", 1, new[] { 11, 25, 39 }, new[] { 53, 54, 55, 56 }, 56);
		board.p2o = Token("P2", 15, new[] { 25, 39, 53 }, new[] { 11, 12, 13, 14 }, 14);
		root.SetActive(true);
		die = new GameObject("dice", typeof(BoxCollider)).AddComponent<dice>();
		die.transform.position = new Vector3(20, 0, 20);
		new GameObject("CPU", typeof(CPU));
		Host.Frame();
	}

	static GameObject Token(string tag, int start, int[] skip, int[] home, int limit)
	{
		piece1 p = (piece1)Host.Placeholder(typeof(piece1), tag);
		p.gameObject.tag = tag;
		p.gameObject.AddComponent<BoxCollider>();
		p.sField = start; p.skipFields = skip; p.homeFields = home; p.fieldLimit = limit;
		p.roadLimit = 39; p.roadEnd = 43; p.moveCurve = new AnimationCurve();
		return p.gameObject;
	}

	piece1[] Tokens(int side) { return System.Array.ConvertAll(GameObject.FindGameObjectsWithTag("P" + side), g => g.GetComponent<piece1>()); }

	void ClickAt(Vector3 world) { MouseClick(cam, world); }

	// The human clicks the die (or the computer throws it), the die shows n when it stops (the spin takes a second).
	void Throw(int n)
	{
		// Only a seat holding 1 (Human on the seat screen) clicks the die; for the computer the
		// loop just waits up to 100 frames for die.count.
		if (board.players[game.turn] == 1) ClickAt(die.transform.position);
		for (int i = 0; i < 100 && !die.count; i++) Host.Frame();
		Assert.True(die.count);
		// drop chooses the face. Clearing diceNo and waiting until it is set again ensures the
		// value read belongs to this throw, and one more frame lets the game act on it.
		dice.drop = n;
		game.diceNo = 0;
		while (game.diceNo == 0) Host.Frame();
		Host.Frame();
	}

	void Pick(piece1 token)
	{
		// Frames keep running while gameMode stays 2, so the next step starts only after that mode
		// ends.
		ClickAt(token.transform.position);
		while (game.gameMode == 2) Host.Frame();
	}

	[Fact]
	public void HumanEntersOnASixAndMoves_ThenTheComputerThrowsByItself()
	{
		Scene();
		Assert.Equal(4, Tokens(1).Length);
		Assert.Equal(4, Tokens(2).Length);
		// A six lets the human enter: gameMode 3 waits for a pick, the token goes to field 1 and
		// the turn stays with side 1. A 3 then moves it to field 4, sets game.f[1] back to 0 and
		// passes the turn to side 2, whose die is rolling one frame later.
		Throw(6);
		Assert.Equal(3, game.gameMode);
		piece1 token = Tokens(1)[0];
		Pick(token);
		Assert.Equal(GameObject.FindWithTag("1").transform.position, token.transform.position);
		Assert.Equal(1, game.f[1]);
		Assert.Equal(1, game.turn);
		Throw(3);
		Pick(token);
		Assert.Equal(4, token.cField);
		Assert.Equal(GameObject.FindWithTag("4").transform.position, token.transform.position);
		Assert.Equal(0, game.f[1]);
		Assert.Equal(2, game.turn);
		Host.Frame();
		Assert.True(die.count);
	}

	[Fact]
	public void WithNoTokenOut_ThreeThrowsAreGivenForASix_ThenTheTurnPasses()
	{
		Scene();
		// With no token out, the first two misses keep the turn at 1 and the third passes it to 2.
		Throw(1);
		Throw(2);
		Assert.Equal(1, game.turn);
		Throw(3);
		Assert.Equal(2, game.turn);
	}

	[Fact]
	public void ComputerEntersAndMoves_AndALandingOnItsTokenSendsItHome()
	{
		Scene();
		piece1 mine = Tokens(1)[0];
		Throw(6); Pick(mine);
		Throw(6); Pick(mine);
		// Side 1's token reaches field 8. The computer enters on 15 with a six and moves 2 to 17
		// on the throw that follows. The human's 5 from 8 also ends on 17, game.f[17] turns from 2
		// to 1, and the computer token returns to its base with pMode 0.
		Throw(1); Pick(mine);
		Assert.Equal(8, mine.cField);
		Throw(6);
		piece1 cpu = System.Array.Find(Tokens(2), t => t.pMode == 1);
		Assert.Equal(15, cpu.cField);
		Throw(2);
		while (game.gameMode == 2) Host.Frame();
		Assert.Equal(17, cpu.cField);
		Assert.Equal(2, game.f[17]);
		Assert.Equal(1, game.turn);
		Throw(5); Pick(mine);
		Assert.Equal(17, mine.cField);
		Assert.Equal(1, game.f[17]);
		Assert.Equal(0, cpu.pMode);
		Assert.Equal(GameObject.Find(board.p2base[cpu.baseField]).transform.position, cpu.transform.position);
	}

	[Fact]
	public void EnteringOnAStartFieldHeldByAnotherSide_SendsThatTokenHome()
	{
		Scene();
		piece1 mine = Tokens(1)[0];
		// Side 1's token ends on 15, side 2's start field. Side 2 entering with a six makes
		// game.f[15] read 2 and sends that token home.
		Throw(6); Pick(mine);
		Throw(6); Pick(mine);
		Throw(4); Pick(mine);
		Assert.Equal(15, mine.cField);
		Throw(6);
		Assert.Equal(2, game.f[15]);
		Assert.Equal(0, mine.pMode);
		Assert.Equal(GameObject.Find(board.p1base[mine.baseField]).transform.position, mine.transform.position);
	}

	// The human may sit on any seat: a win counts only when the winning side is a human seat.
	[Theory]
	[InlineData(2, true)]
	[InlineData(1, false)]
	public void FourTokensHomeWinForTheSideThatBroughtThem_WonOnlyForAHumanSeat(int side, bool won)
	{
		setup seats = new GameObject("setup", typeof(AudioSource)).AddComponent<setup>();
		seats.p1set = 2; seats.p2set = 1;
		Scene();
		// Entries 53 to 56 of game.f match side 1's homeFields and 11 to 14 match side 2's, and
		// filling one side's four ends the game within two frames. With p1set 2 and p2set 1, only
		// side 2 is a human seat, so only its win counts as Won with a score of 1.
		for (int f = 0; f < 4; f++) game.f[side == 1 ? 53 + f : 11 + f] = side;
		Host.Frames(2);
		Assert.Equal(side, game.winner);
		Assert.Equal(won, CurrentMiniGame.Won);
		Assert.True(CurrentMiniGame.Finished);
		Assert.Equal(won ? 1 : 0, CurrentMiniGame.Score);
	}

	[Fact]
	public void SeatScreen_CyclesSeatsStartsOnlyWithAPlayerAndTheGameTakesTheSeats()
	{
		setup seats = new GameObject("setup", typeof(AudioSource)).AddComponent<setup>();
		seats.pstatus = new[] { "None", "Human", "CPU" };
		seats.GameSceneName = "3DLudo";
		Host.Frame();
		// A click at (700, 290) sets p3set to 1, Human, and the label drawn next sits at x 510.
		Host.ClickAt(new Vector2(700, 290));
		Host.Frame();
		Assert.Equal(1, seats.p3set);
		Host.Frame();
		Assert.Contains(Host.Controls, c => c.text == "Human" && c.rect.x == 510);
		// With seats 1 and 2 cleared, a click at (90, 290) sets p1set to 2.
		seats.p1set = seats.p2set = 0;
		Host.ClickAt(new Vector2(90, 290));
		Host.Frame();
		Assert.Equal(2, seats.p1set);
		seats.p1set = seats.p3set = 0;
		// The click at (400, 360) loads nothing while every seat is 0. Once p2set is 1 it loads
		// 3DLudo and sets gTurn to 2.
		Host.ClickAt(new Vector2(400, 360));
		Host.Frame();
		Assert.Empty(Host.Loads);
		seats.p2set = 1;
		Host.ClickAt(new Vector2(400, 360));
		Host.Frame();
		Assert.Equal(new[] { "3DLudo" }, Host.Loads);
		Assert.Equal(2, seats.gTurn);

		// The next Scene takes the seats, with only seat 2 at 1, and the setup object is gone.
		Scene();
		Assert.Equal(new[] { 0, 0, 1, 0, 0 }, board.players);
		Assert.Null(GameObject.Find("setup"));
	}
}

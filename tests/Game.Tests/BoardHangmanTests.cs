/*
 * Plays the hangman mini-game end to end. Scene builds the game with a one-word question list and
 * a one-word country list, plus the HangmanGUI labels. Guess presses letter buttons through Host.
 * The tests then check the revealed word, the hang images, the static Hangman and CurrentMiniGame
 * results, the saved best score and the round timer. The constructor clears ProfilePrefs and
 * CurrentMiniGame so no test inherits another's round.
 */
using UnityEngine;
using Xunit;
using static Scene;

// Hangman: the category, the hidden word, letters right and wrong, win and loss, score and time, and HangmanGUI.
public class BoardHangmanTests
{
	hangman_game game;
	UILabel question, answer;

	/// <summary>
	/// xUnit runs the constructor before every test. CurrentMiniGame's fields are static, so the
	/// values the tests later assert are reset here.
	/// </summary>
	public BoardHangmanTests()
	{
		Host.Reset();
		ProfilePrefs.DeleteAll();
		CurrentMiniGame.ScoreFactor = 1; CurrentMiniGame.Score = 0; CurrentMiniGame.Won = false; CurrentMiniGame.Finished = false;
		CurrentMiniGame.TimeLeft = 0;
	}

	// The scene: the game with one word per list and the letter rows a..m and n..z, and the NGUI labels of HangmanGUI.
	void Scene(string category)
	{
		// A null category leaves the saved choice alone; the tests that pass null get the question
		// list ("Capital of France?").
		if (category != null) ProfilePrefs.SetString("Hangman_LevelOpts", category);
		GameObject root = new GameObject("hangman", typeof(AudioSource));
		// The root stays inactive while its lists and textures are set, so Unity runs the game's
		// Awake and OnEnable only after they are in place.
		root.SetActive(false);
		game = root.AddComponent<hangman_game>();
		game.que = new[] { "Capital of France?" }; game.ans = new[] { "paris" };
		game.countries = new[] { "Land of the kangaroo?" }; game.countriesAns = new[] { "australia" };
		// Every other list is empty, so a saved "persons" category has no word; one test uses that
		// to reach the category dialog.
		game.cities = game.citiesAns = game.persons = game.cars = game.movies = new string[0];
		game.buttons = System.Array.ConvertAll("abcdefghijklm".ToCharArray(), c => c.ToString());
		game.buttons2 = System.Array.ConvertAll("nopqrstuvwxyz".ToCharArray(), c => c.ToString());
		game.hang = new Texture2D[4];
		// The names hang0 to hang3 are what the Shows asserts look for.
		for (int i = 0; i < 4; i++) game.hang[i] = (Texture2D)Host.Placeholder(typeof(Texture2D), "hang" + i);
		root.SetActive(true);
		HangmanGUI gui = new GameObject("HangmanGUI").AddComponent<HangmanGUI>();
		gui.QuestionLabel = question = new GameObject("Question").AddComponent<UILabel>();
		gui.AnswerLabel = answer = new GameObject("Answer").AddComponent<UILabel>();
		Host.Frame();
	}

	/// <summary>
	/// Clicks each letter upper-cased, with a frame after each so one press is handled before the
	/// next; a repeated letter is clicked again.
	/// </summary>
	void Guess(string letters)
	{
		foreach (char c in letters)
		{
			Host.Click(c.ToString().ToUpper());
			Host.Frame();
		}
	}

	[Fact]
	public void RightLettersRevealTheWord_AndTheSolvedWordScoresAndFinishes()
	{
		Scene(null);
		Assert.Equal("Capital of France?", question.text);
		Assert.True(Shows("_____"));
		Guess("p");
		Host.Frame();
		Assert.True(Shows("p____"));
		Guess("aris");
		Host.Frame();
		// Solving the five-letter word scores 250, and 160 more frames let the round's end reach
		// CurrentMiniGame as a win with that score.
		Assert.Equal(250, Hangman.Score);
		Assert.True(Hangman.isFinished);
		Assert.Equal("Answer : PARIS", answer.text);
		Host.Frames(160);
		Assert.True(CurrentMiniGame.Finished);
		Assert.True(CurrentMiniGame.Won);
		Assert.Equal(250, CurrentMiniGame.Score);
	}

	[Fact]
	public void WithACounterTimeTheGameGoesOnForThatManyMoreWords()
	{
		Scene(null);
		// counterTime 1 asks for one more word; each list holds one word, so the next word is
		// paris again, all blanks.
		game.counterTime = 1;
		Guess("paris");
		Host.Frame();
		Assert.False(Hangman.isFinished);
		Assert.True(Shows("_____"));
		Guess("paris");
		Host.Frame();
		Assert.True(Hangman.isFinished);
	}

	[Fact]
	public void WrongLettersCountOnceEach_AndTheFourthLosesTheGame()
	{
		Scene("que");
		// b twice counts as one wrong letter, and with c that makes two, shown by hang1. d and e
		// make four, which shows hang3 and ends the game, so the p after them opens no blank.
		Guess("bb");
		Guess("c");
		Host.Frame();
		Assert.True(Shows("hang1"));
		Assert.False(Shows("hang2"));
		Assert.False(Hangman.isFinished);
		Guess("dep");
		Host.Frame();
		Assert.True(Shows("hang3"));
		Assert.True(Shows("_____"));
		Assert.True(Hangman.isFinished);
		Host.Frames(160);
		Assert.True(CurrentMiniGame.Finished);
		Assert.False(CurrentMiniGame.Won);
		Assert.Equal(0, CurrentMiniGame.Score);
	}

	[Fact]
	public void AnUnknownCategoryOpensTheCategoryDialogCleanly_AndTheFirstSolvedWordIsTheBestScore()
	{
		// Best Score starts at 50; solving australia (a, u, s, t, r, l, i cover all nine letters)
		// must raise it to 100.
		ProfilePrefs.SetInt("Best Score", 50);
		Scene("persons");
		Host.Frames(2);
		Assert.True(Shows("Countries"));
		Assert.False(Shows("A"));
		Assert.DoesNotContain(Host.Log, l => l.Contains("Exception"));
		Host.Click("Countries");
		Host.Frames(2);
		Assert.Equal("Land of the kangaroo?", question.text);
		Assert.True(Shows("_________"));
		Guess("austrli");
		Host.Frame();
		Assert.Equal(100, ProfilePrefs.GetInt("Best Score", 0));
	}

	[Fact]
	public void TheRoundEndsAfterSixtySeconds()
	{
		Scene(null);
		// 500 frames bring TimeLeft to 49–50 of the sixty seconds; 2500 more pass the end.
		Host.Frames(500);
		Assert.InRange(CurrentMiniGame.TimeLeft, 49, 50);
		Host.Frames(2500);
		Assert.True(Hangman.isFinished);
		Host.Frames(160);
		Assert.True(CurrentMiniGame.Finished);
	}

	[Fact]
	public void ANewRoundStartsWithNoScore()
	{
		Scene(null);
		Guess("paris");
		Host.Frame();
		Assert.Equal(250, Hangman.Score);
		// Only Finished is cleared by hand; the score asserted next is not reset by the test, so
		// the new round itself must start at 0 though the last one scored 250.
		Host.Reset();
		CurrentMiniGame.Finished = false;
		Scene(null);
		Assert.Equal(0, CurrentMiniGame.Score);
	}
}

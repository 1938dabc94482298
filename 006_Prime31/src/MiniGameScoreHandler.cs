/*
 * Central registry and score bookkeeping for the mini games. Each game is identified by a string
 * key, and that key is used for the factor and level-count tables, the ProfilePrefs entries and
 * the menu scene name. SubmitMiniGameScore records a level's score under the level index stored in
 * prefs and credits only improvements to the per-game and player totals. It then logs the result
 * and can load the game's menu. The two lookups search MiniGamesScoreList, so that list must be
 * assigned before they are called.
 */
using System;
using System.Collections.Generic;

public static class MiniGameScoreHandler
{
	/// <summary>
	/// Order matches MiniGameNames for the first thirty entries; Yola and None have no string key
	/// below.
	/// </summary>
	public enum MiniGames
	{
		TinCans,
		FallDown,
		DartWheel,
		KillRed,
		CrusherBalloons,
		Match3NewStyle,
		RollerCoaster,
		JigsawPuzzle,
		MemoryPuzzle,
		SlidingPuzzle,
		Basketball,
		TouchDiverGame,
		MiniGolf,
		Bowling,
		BowsAndArrows,
		RuinRun,
		Coloring,
		MonsterTruck,
		AirSideScroller,
		Destroyer,
		Match3,
		Connect5,
		OldBoyDream,
		AngryUnity,
		BumbleBee,
		AirHockey,
		Ludo,
		TicTacToe,
		Hangman,
		FruitCutter,
		Yola,
		None

	}

	/// <summary>
	/// Star cutoffs, ordered 30 &lt; 60 &lt; 90.
	/// </summary>
	public static int ThreeStarScore = 90;
	public static int TwoStarScore = 60;
	public static int OneStarScore = 30;


	public static string TinCans = "TinCans";
	public static string FallDown = "FallDown";
	public static string DartWheel = "DartWheel";
	public static string KillRed = "KillRed";
	public static string CrusherBalloons = "CrusherBalloons";
	public static string Match3NewStyle = "Match3NewStyle";
	public static string RollerCoaster = "RollerCoaster";
	public static string JigsawPuzzle = "JigsawPuzzle";
	public static string MemoryPuzzle = "MemoryPuzzle";
	public static string SlidingPuzzle = "SlidingPuzzle";
	public static string Basketball = "Basketball";
	public static string TouchDiverGame = "TouchDiverGame";
	public static string MiniGolf = "MiniGolf";
	public static string Bowling = "Bowling";
	public static string BowsAndArrows = "BowsAndArrows";
	public static string RuinRun = "RuinRun";
	public static string Coloring = "Coloring";
	public static string MonsterTruck = "MonsterTruck";
	public static string AirSideScroller = "AirSideScroller";
	public static string Destroyer = "Destroyer";
	public static string Match3 = "Match3";
	public static string Connect5 = "Connect5";
	public static string OldBoyDream = "OldBoyDream";
	public static string AngryUnity = "AngryUnity";
	public static string BumbleBee = "BumbleBee";
	public static string AirHockey = "AirHockey";
	/// <summary>
	/// The key differs from the member name, so prefs keys and the menu scene use "3DLudo", e.g.
	/// "3DLudo_Menu".
	/// </summary>
	public static string Ludo = "3DLudo";
	public static string TicTacToe = "TicTacToe";
	public static string Hangman = "Hangman";
	public static string FruitCutter = "FruitCutter";



	/// <summary>
	/// Has no initializer, so it stays null until assigned; the lookups below throw on a null list.
	/// </summary>
	public static List<ScoreList.MiniGames> MiniGamesScoreList;

	public static List<string> MiniGameNames = new List<string>
	{
		TinCans,
		FallDown,
		DartWheel,
		KillRed,
		CrusherBalloons,
		Match3NewStyle,
		RollerCoaster,
		JigsawPuzzle,
		MemoryPuzzle,
		SlidingPuzzle,
		Basketball,
		TouchDiverGame,
		MiniGolf,
		Bowling,
		BowsAndArrows,
		RuinRun,
		Coloring,
		MonsterTruck,
		AirSideScroller,
		Destroyer,
		Match3,
		Connect5,
		OldBoyDream,
		AngryUnity,
		BumbleBee,
		AirHockey,
		Ludo,
		TicTacToe,
		Hangman,
		FruitCutter
	};

	/// <summary>
	/// Per-game multipliers keyed by the string keys: 1 for all games except AirHockey (20), Ludo
	/// (100) and TicTacToe (100).
	/// </summary>
	public static Dictionary<string, float> factors = new Dictionary<string, float>
	{
		{
			TinCans,
			1f
		},
		{
			FallDown,
			1f
		},
		{
			DartWheel,
			1f
		},
		{
			KillRed,
			1f
		},
		{
			CrusherBalloons,
			1f
		},
		{
			Match3NewStyle,
			1f
		},
		{
			RollerCoaster,
			1f
		},
		{
			JigsawPuzzle,
			1f
		},
		{
			MemoryPuzzle,
			1f
		},
		{
			SlidingPuzzle,
			1f
		},
		{
			Basketball,
			1f
		},
		{
			TouchDiverGame,
			1f
		},
		{
			MiniGolf,
			1f
		},
		{
			Bowling,
			1f
		},
		{
			BowsAndArrows,
			1f
		},
		{
			RuinRun,
			1f
		},
		{
			Coloring,
			1f
		},
		{
			MonsterTruck,
			1f
		},
		{
			AirSideScroller,
			1f
		},
		{
			Destroyer,
			1f
		},
		{
			Match3,
			1f
		},
		{
			Connect5,
			1f
		},
		{
			OldBoyDream,
			1f
		},
		{
			AngryUnity,
			1f
		},
		{
			BumbleBee,
			1f
		},
		{
			AirHockey,
			20f
		},
		{
			Ludo,
			100f
		},
		{
			TicTacToe,
			100f
		},
		{
			Hangman,
			1f
		},
		{
			FruitCutter,
			1f
		}
	};

	/// <summary>
	/// Starts empty; nothing in this class fills it.
	/// </summary>
	public static Dictionary<string, List<int>> DifficultyLevels = new Dictionary<string, List<int>>();

	/// <summary>
	/// Level count per game, from 1 up to 15.
	/// </summary>
	public static Dictionary<string, int> MiniGameLevels = new Dictionary<string, int>
	{
		{
			TinCans,
			15
		},
		{
			FallDown,
			1
		},
		{
			DartWheel,
			1
		},
		{
			KillRed,
			15
		},
		{
			CrusherBalloons,
			15
		},
		{
			Match3NewStyle,
			1
		},
		{
			RollerCoaster,
			5
		},
		{
			JigsawPuzzle,
			6
		},
		{
			MemoryPuzzle,
			5
		},
		{
			SlidingPuzzle,
			5
		},
		{
			Basketball,
			15
		},
		{
			TouchDiverGame,
			15
		},
		{
			MiniGolf,
			15
		},
		{
			Bowling,
			1
		},
		{
			BowsAndArrows,
			15
		},
		{
			RuinRun,
			1
		},
		{
			Coloring,
			1
		},
		{
			MonsterTruck,
			5
		},
		{
			AirSideScroller,
			15
		},
		{
			Destroyer,
			15
		},
		{
			Match3,
			1
		},
		{
			Connect5,
			1
		},
		{
			OldBoyDream,
			1
		},
		{
			AngryUnity,
			15
		},
		{
			BumbleBee,
			1
		},
		{
			AirHockey,
			1
		},
		{
			Ludo,
			1
		},
		{
			TicTacToe,
			2
		},
		{
			Hangman,
			3
		},
		{
			FruitCutter,
			15
		}
	};

	public static void SubmitMiniGameScore(string MiniGameID, int score, bool gameover = false, bool load_menu = false)
	{
		// The level being scored is whichever index was last stored for this game; a game without
		// one scores level 0.
		int num = ProfilePrefs.GetInt(MiniGameID + "_LevelIndex", 0);
		ProfilePrefs.SetInt(MiniGameID + "_LevelScore_" + num, score);
		// With no stored best yet, the best counts as 0, so a first submission adds its whole score
		// to the totals.
		int @int = ProfilePrefs.GetInt(MiniGameID + "_LevelScore_Max_" + num, 0);
		// Only an equal or better score touches the totals, and only by the gain: with a best of
		// 40, a score of 70 adds 30 to both totals and sets the best to 70. A score of 20 adds
		// nothing and leaves the best at 40, though _LevelScore_ still records 20.
		if (@int <= score)
		{
			int num2 = ProfilePrefs.GetInt(MiniGameID + "_Score", 0);
			num2 += score - @int;
			ProfilePrefs.SetInt(MiniGameID + "_Score", num2);
			int num3 = ProfilePrefs.GetInt("Player_Score", 0);
			num3 += score - @int;
			ProfilePrefs.SetInt("Player_Score", num3);
			ProfilePrefs.SetInt(MiniGameID + "_LevelScore_Max_" + num, score);
		}
		// Marks this particular level as finished, separately from the per-game flag set below.
		if (gameover)
		{
			ProfilePrefs.SetInt(MiniGameID + "_LevelIndex_" + num + "_GameOver", 1);
		}
		// The run that the menu's LoadLevel started is over; the menu tells how it went.
		ProfilePrefs.SetInt(MiniGameID + "_GameOver", 1);
		// Writes the prefs before the logging and the optional scene load.
		ProfilePrefs.Save();
		EventUploader.logEvent("MiniGame-" + MiniGameID + " : LevelIndex-" + num + " : Score-" + score, false);
		Dictionary<string, string> dictionary = new Dictionary<string, string>();
		dictionary.Add("Level", num.ToString());
		dictionary.Add("Score", score.ToString());
		EventUploader.FlurryLogEventWithParameter(MiniGameID, dictionary);
		// The menu scene name is the game key plus "_Menu".
		if (load_menu)
		{
			string tScene = MiniGameID + "_Menu";
			ProgressLoadingLevel.loadLevel(tScene, false);
		}
	}

	/// <summary>
	/// Case-insensitive match on name; returns the first matching entry, or null if none matches.
	/// </summary>
	public static ScoreList.MiniGames GetMiniGame(string name)
	{
		foreach (ScoreList.MiniGames item in MiniGamesScoreList)
		{
			if (item.name.ToLower() == name.ToLower())
			{
				return item;
			}
		}
		return null;
	}

	public static ScoreList.MiniGames.Level GetMiniGameLevel(string name, int index)
	{
		foreach (ScoreList.MiniGames item in MiniGamesScoreList)
		{
			// Entries with other names are skipped; a name match without the wanted level lets the
			// scan go on to any later entry with the same name.
			if (item.name.ToLower() != name.ToLower())
			{
				continue;
			}
			foreach (ScoreList.MiniGames.Level level in item.levels)
			{
				if (level.levelIndex == index)
				{
					// Returns the first level whose levelIndex equals index, or null if no entry
					// has one.
					return level;
				}
			}
		}
		return null;
	}
}

/*
 * Maps the game's scene enum and minigame identifiers to the scene names used for loading. Scene
 * name strings are declared first and then gathered into four collections. comicScenes lists the
 * comic parts. MiniGameMapScenes maps a minigame key string to its map scene, MiniGameMenuScenes
 * maps a MiniGames value to that game's menu scene, and SceneNames maps a Scenes value to a scene
 * name. All collections are built once, when the class is first used, from the field values at
 * that moment, and are shared mutable state open to any caller.
 */
using System;
using System.Collections.Generic;

//Desc : hashing scene with static variables from scripts.
public static class SceneDatabase
{

		/// <summary>
		/// SceneNames is keyed by these values. Member order sets their integer values, so
		/// inserting a member in the middle shifts every later one.
		/// </summary>
		public enum Scenes
		{
				MainMenu,
				Login,
				Credits,
				Controls,
				CharacterSelection,
				MapSelection,
				/// <summary>
				/// Comics has no entry in SceneNames, so SceneNames[Scenes.Comics] throws
				/// KeyNotFoundException, while TryGetValue returns false.
				/// </summary>
				Comics,
				Comics_Part01_Boys ,
				Comics_Part02_Boys,
				Comics_Part03_Boys,
				Comics_Part04_Boys,
				Comics_Part01_Girls ,
				Comics_Part02_Girls ,
				Comics_Part03_Girls ,
				Comics_Part04_Girls,
				Map1 ,
				Map2 ,
				Map3 ,
				MiniGameLevel ,
				MiniGameScene ,
				/// <summary>
				/// In SceneNames this maps to the literal "current", not to the CurrentScene field
				/// below.
				/// </summary>
				CurrentScene ,
				/// <summary>
				/// In SceneNames this maps to string.Empty rather than to a scene name.
				/// </summary>
				Quit ,
				Settings ,
				Share ,
				Leaderboard
		}

		/// <summary>
		/// Static initializers run in textual order, so these names must stay above the collections
		/// that read them; if moved below, the collections would capture null. The collections copy
		/// each string when they are built, so assigning a new name to a field later leaves the
		/// collections unchanged.
		/// </summary>
		public static string MainMenuScene = "01_Start_scene";
		public static string SettingScene = "Settings";
		public static string LoginScene = "LoginScene";
		public static string CharacterSelectionScene = "CharacterSelectionScene" ;
		public static string MapSelectionScene = "Map_Selection";
		public static string CreditsScene = "CreditsScene";
		public static string ControlsScence = "ControlsScene";
		public static string ShareScene = "ShareScene";
		public static string LeaderboardScene = "LeaderboardScene";

		/// <summary>
		/// Each comic name is used three times: as this field, in comicScenes and in SceneNames.
		/// </summary>
		public static string Comics_Part01_Boys = "Themepark_comics01_boys" ;
		public static string Comics_Part02_Boys = "Themepark_comics02_boys" ;
		public static string Comics_Part03_Boys = "Themepark_comics03_boys" ;
		public static string Comics_Part04_Boys = "Themepark_comics04_boys" ;
		
		public static string Comics_Part01_Girls = "Themepark_comics01_girls" ;
		public static string Comics_Part02_Girls = "Themepark_comics02_girls" ;
		public static string Comics_Part03_Girls = "Themepark_comics03_girls" ;
		public static string Comics_Part04_Girls = "Themepark_comics04_girls" ;
		

		/// <summary>
		/// Boys' parts come first, so indices 0 to 3 hold boys' parts 1 to 4 and indices 4 to 7
		/// hold the girls' parts.
		/// </summary>
		public static List<string> comicScenes = new List<string> 
		{
			Comics_Part01_Boys,
			Comics_Part02_Boys,
			Comics_Part03_Boys,
			Comics_Part04_Boys,			
			Comics_Part01_Girls,
			Comics_Part02_Girls,
			Comics_Part03_Girls,
			Comics_Part04_Girls			
		};
		
		/// <summary>
		/// These are the values of MiniGameMapScenes, where each map scene is paired with ten
		/// minigames.
		/// </summary>
		public static string Map1Scene = "Map1_main";
		public static string Map2Scene = "Map2_main";
		public static string Map3Scene = "Map3_main";

		/// <summary>
		/// These names serve both as fields and as Scenes members; the fields supply the SceneNames
		/// values for the members of the same name.
		/// </summary>
		public static string MiniGameLevel = "MiniGameLevel";
		public static string MiniGameScene = "MiniGameScene";
		/// <summary>
		/// Both stay null until assigned elsewhere, since this class neither reads nor sets them.
		/// </summary>
		public static string CurrentScene ;
		public static string PreviousScene;


		/// <summary>
		/// Thirty entries, ten per map, keyed by MiniGameScoreHandler's string constants. If two
		/// constants shared a value, the duplicate key would make this initializer throw, and every
		/// use of SceneDatabase would then throw TypeInitializationException. MiniGameMenuScenes
		/// below covers the same thirty games but is keyed by the MiniGames enum. It builds each
		/// menu name by appending "_Menu" to the game's key string, so changing a key string also
		/// changes the menu scene name it expects.
		/// </summary>
		public static Dictionary<string , string > MiniGameMapScenes = new Dictionary<string , string >
		{
				{ MiniGameScoreHandler.TinCans, Map1Scene },
				{ MiniGameScoreHandler.FallDown, Map1Scene },
				{ MiniGameScoreHandler.DartWheel , Map1Scene  	},
				{ MiniGameScoreHandler.KillRed , Map1Scene },
				{ MiniGameScoreHandler.CrusherBalloons , Map1Scene },
				{ MiniGameScoreHandler.Match3NewStyle, Map1Scene },
				{ MiniGameScoreHandler.RollerCoaster, Map1Scene },
				{ MiniGameScoreHandler.JigsawPuzzle, Map1Scene },
				{ MiniGameScoreHandler.MemoryPuzzle, Map1Scene },
				{ MiniGameScoreHandler.SlidingPuzzle, Map1Scene },
			
			
				{ MiniGameScoreHandler.Basketball, Map2Scene },
				{ MiniGameScoreHandler.TouchDiverGame, Map2Scene },
				{ MiniGameScoreHandler.MiniGolf , Map2Scene },
				{ MiniGameScoreHandler.Bowling, Map2Scene },
				{ MiniGameScoreHandler.BowsAndArrows, Map2Scene },
				{ MiniGameScoreHandler.RuinRun, Map2Scene },
				{ MiniGameScoreHandler.Coloring, Map2Scene },
				{ MiniGameScoreHandler.MonsterTruck, Map2Scene },
				{ MiniGameScoreHandler.AirSideScroller, Map2Scene },
				{ MiniGameScoreHandler.Destroyer, Map2Scene },
			
				{ MiniGameScoreHandler.Match3, Map3Scene },
				{ MiniGameScoreHandler.Connect5, Map3Scene },
				{ MiniGameScoreHandler.OldBoyDream, Map3Scene },
				{ MiniGameScoreHandler.AngryUnity, Map3Scene },
				{ MiniGameScoreHandler.BumbleBee, Map3Scene },
				{ MiniGameScoreHandler.AirHockey, Map3Scene },
				{ MiniGameScoreHandler.Ludo, Map3Scene },
				{ MiniGameScoreHandler.TicTacToe, Map3Scene },
				{ MiniGameScoreHandler.Hangman, Map3Scene },
				{ MiniGameScoreHandler.FruitCutter, Map3Scene }
		};

		//menu scenes of the minigames
		public static Dictionary<MiniGameScoreHandler.MiniGames , string > MiniGameMenuScenes = new Dictionary<MiniGameScoreHandler.MiniGames , string >
		{
				{MiniGameScoreHandler.MiniGames.TinCans, MiniGameScoreHandler.TinCans+ "_Menu" },
				{MiniGameScoreHandler.MiniGames.FallDown,MiniGameScoreHandler.FallDown + "_Menu" },
				{MiniGameScoreHandler.MiniGames.DartWheel ,MiniGameScoreHandler.DartWheel + "_Menu"  	},
				{MiniGameScoreHandler.MiniGames.KillRed ,MiniGameScoreHandler.KillRed + "_Menu" },
				{MiniGameScoreHandler.MiniGames.CrusherBalloons ,MiniGameScoreHandler.CrusherBalloons + "_Menu" },
				{MiniGameScoreHandler.MiniGames.Match3NewStyle,MiniGameScoreHandler.Match3NewStyle + "_Menu" },
				{MiniGameScoreHandler.MiniGames.RollerCoaster,MiniGameScoreHandler.RollerCoaster + "_Menu" },
				{MiniGameScoreHandler.MiniGames.JigsawPuzzle,MiniGameScoreHandler.JigsawPuzzle + "_Menu" },
				{MiniGameScoreHandler.MiniGames.MemoryPuzzle,MiniGameScoreHandler.MemoryPuzzle + "_Menu" },
				{MiniGameScoreHandler.MiniGames.SlidingPuzzle,MiniGameScoreHandler.SlidingPuzzle + "_Menu" },
		
		
				{MiniGameScoreHandler.MiniGames.Basketball,MiniGameScoreHandler.Basketball + "_Menu"  },
				{MiniGameScoreHandler.MiniGames.TouchDiverGame,MiniGameScoreHandler.TouchDiverGame + "_Menu" },
				{MiniGameScoreHandler.MiniGames.MiniGolf ,MiniGameScoreHandler.MiniGolf + "_Menu"  },
				{MiniGameScoreHandler.MiniGames.Bowling,MiniGameScoreHandler.Bowling + "_Menu" },
				{MiniGameScoreHandler.MiniGames.BowsAndArrows,MiniGameScoreHandler.BowsAndArrows + "_Menu" },
				{MiniGameScoreHandler.MiniGames.RuinRun,MiniGameScoreHandler.RuinRun + "_Menu" },
				{MiniGameScoreHandler.MiniGames.Coloring,MiniGameScoreHandler.Coloring + "_Menu" },
				{MiniGameScoreHandler.MiniGames.MonsterTruck,MiniGameScoreHandler.MonsterTruck + "_Menu" },
				{MiniGameScoreHandler.MiniGames.AirSideScroller,MiniGameScoreHandler.AirSideScroller + "_Menu" },
				{MiniGameScoreHandler.MiniGames.Destroyer,MiniGameScoreHandler.Destroyer + "_Menu" },
		
				{MiniGameScoreHandler.MiniGames.Match3 ,MiniGameScoreHandler.Match3 + "_Menu" },
				{MiniGameScoreHandler.MiniGames.Connect5 , MiniGameScoreHandler.Connect5 + "_Menu"  },
				{MiniGameScoreHandler.MiniGames.OldBoyDream ,MiniGameScoreHandler.OldBoyDream + "_Menu" },
				{MiniGameScoreHandler.MiniGames.AngryUnity,MiniGameScoreHandler.AngryUnity + "_Menu" },
				{MiniGameScoreHandler.MiniGames.BumbleBee ,MiniGameScoreHandler.BumbleBee + "_Menu"  },
				{MiniGameScoreHandler.MiniGames.AirHockey , MiniGameScoreHandler.AirHockey + "_Menu" },
				{MiniGameScoreHandler.MiniGames.Ludo ,MiniGameScoreHandler.Ludo + "_Menu" },
				{MiniGameScoreHandler.MiniGames.TicTacToe , MiniGameScoreHandler.TicTacToe + "_Menu"  },
				{MiniGameScoreHandler.MiniGames.Hangman ,MiniGameScoreHandler.Hangman + "_Menu" },
				{MiniGameScoreHandler.MiniGames.FruitCutter ,MiniGameScoreHandler.FruitCutter + "_Menu" }
		};

		//scene names to load
		public static Dictionary<Scenes , String > SceneNames = new Dictionary<Scenes , string>
		{
				{Scenes.MainMenu , MainMenuScene }  ,
				{Scenes.Settings , SettingScene },
				{Scenes.Login ,  LoginScene },
				{Scenes.Credits, CreditsScene },
				{Scenes.Controls, ControlsScence },
				{Scenes.CharacterSelection, CharacterSelectionScene},
				{Scenes.MapSelection , MapSelectionScene },
				{Scenes.Comics_Part01_Boys , Comics_Part01_Boys },
				{Scenes.Comics_Part02_Boys , Comics_Part02_Boys },
				{Scenes.Comics_Part03_Boys , Comics_Part03_Boys },
				{Scenes.Comics_Part04_Boys , Comics_Part04_Boys },
				
				{Scenes.Comics_Part01_Girls , Comics_Part01_Girls },
				{Scenes.Comics_Part02_Girls , Comics_Part02_Girls },
				{Scenes.Comics_Part03_Girls , Comics_Part03_Girls },
				{Scenes.Comics_Part04_Girls , Comics_Part04_Girls },

				{Scenes.Map1 , Map1Scene },
				{Scenes.Map2 , Map2Scene },
				{Scenes.Map3 , Map3Scene },
				{Scenes.MiniGameLevel , MiniGameLevel },
				{Scenes.MiniGameScene , MiniGameScene },
				{Scenes.Quit , string.Empty },
				{Scenes.Share, ShareScene },
				{Scenes.Leaderboard, LeaderboardScene },
				{Scenes.CurrentScene , "current" }
		};

}

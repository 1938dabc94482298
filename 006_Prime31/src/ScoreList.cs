/*
 * ScriptableObject asset listing, for each mini game name, its levels as index and score pairs;
 * MiniGameScoreHandler's lookups search lists of these entries.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ScoreList : ScriptableObject
{
	[Serializable]
	public class MiniGames
	{
		[Serializable]
		public class Level
		{
			public int levelIndex;

			public int score;
		}

		public string name;

		public List<Level> levels;
	}

	public List<MiniGames> MiniGameList;
}

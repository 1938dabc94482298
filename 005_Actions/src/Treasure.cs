/*
 * Asset data listing treasure pieces, each with a name, an ID, a sprite name and lists of
 * localized names and descriptions.
 */
using UnityEngine;
using System.Collections.Generic;

public class Treasure : ScriptableObject
{
	public List<Piece> TreasurePieces = new List<Piece>();
	
	[System.Serializable]
	public class Piece
	{
		public string Name;
		public string ID;
		public string Image;
		public List<string> LocalizedName = new List<string>();
		public List<string> LocalizedDescription = new List<string>();
	}
}

/*
 * Static store of treasure pieces. The static constructor loads the TreasureData asset and
 * rebuilds the state, and does so again when ProfilePrefs raises ProfileInitialized. Reset
 * shuffles the pieces into PiecesAll, copies them to PiecesLeft, and moves any piece whose profile
 * flag is 1 into PiecesCollected, writing 0 for the rest. Collecting a piece sets its flag to 1,
 * moves it between the lists, logs an event and tells the map, dialogue and collected-piece GUIs.
 * PieceButtons is filled from outside and read to refresh the ticks.
 */
using UnityEngine;
using System.Collections.Generic;

public static class TreasureManager 
{
	public static List<Treasure.Piece> PiecesAll = new List<Treasure.Piece>();
	public static List<Treasure.Piece> PiecesCollected = new List<Treasure.Piece>();
	public static List<Treasure.Piece> PiecesLeft = new List<Treasure.Piece>();
	
	public static Dictionary<string, Treasure.Piece> PieceNames = new Dictionary<string, Treasure.Piece>();
	public static Dictionary<Treasure.Piece, TreasurePageButton> PieceButtons = new Dictionary<Treasure.Piece, TreasurePageButton>();
	
	static TreasureManager()
	{
		SetupTreasureManager();
		
		ProfilePrefs.ProfileInitialized += ProfileChanged;
		
	}
	
	static void ProfileChanged()
	{
		SetupTreasureManager();
	}
	
	static void SetupTreasureManager()
	{
		Treasure treasure = Resources.Load("TreasureData", typeof(Treasure)) as Treasure;
		List<Treasure.Piece> allPieces = new List<Treasure.Piece>();
		
		foreach (Treasure.Piece piece in treasure.TreasurePieces)
		{
			allPieces.Add(piece);
		}
		
		Reset(allPieces);
	}
	
	public static void Reset(List<Treasure.Piece> pieces)
{
	// ShufflePieces empties the list it is given, so the caller's list ends empty; the order is
	// kept in the new list it returns.
	PiecesAll = ShufflePieces(pieces);
	
	PiecesLeft = new List<Treasure.Piece>(PiecesAll);
	PiecesCollected = new List<Treasure.Piece>();
	
	PieceNames.Clear();
	foreach(Treasure.Piece p in PiecesAll)
	{
		// Dictionary.Add throws on a duplicate Name, so piece names must be unique.
		PieceNames.Add(p.Name, p);
	}
	
	ReleaseAllPieces();
	
	}
	
	static List<Treasure.Piece> ShufflePieces(List<Treasure.Piece> pieces)
	{
		List<Treasure.Piece> allPieces = pieces;
		List<Treasure.Piece> newlyShuffledPieces = new List<Treasure.Piece>();
		
		int left = allPieces.Count;
		if (left > 0)
			{
		for (; left > 0; left--)
		    {
			// With 3 pieces left the index is 0 to 2; the chosen piece is moved out, so the next
			// pick draws from 2.
			int index = Random.Range(0,allPieces.Count); //pick a random index of the ones left in the list
			newlyShuffledPieces.Add(pieces[index]);  // put it at the end of the list :P
			allPieces.Remove(pieces[index]); // remove it from the old list, so we don't get repeats
			}
			}
		return newlyShuffledPieces;
		
	}
	
	
	
	static void ReleaseAllPieces()
	{
		foreach (Treasure.Piece piece in PiecesAll)
		{
			// A flag of 1 marks a piece collected in this profile, and any other value is written
			// back as 0.
			if(ProfilePrefs.GetInt(piece.Name) == 1)
			{					
				PiecesCollected.Add(piece);
				PiecesLeft.Remove(piece);
				
			}
			else
			{
				ProfilePrefs.SetInt(piece.Name, 0);
			}
			
		}
	}
	
	public static string CollectRandomPiece()
	{
		if (PiecesLeft.Count == 0)
		{
			// "N/A" is returned when nothing is left or the piece was already collected; otherwise
			// the piece name is returned.
			return "N/A";
		}
		
		return CollectThisPiece(PiecesLeft[Random.Range(0, PiecesLeft.Count)]);
		
	}
	
	public static string CollectThisPiece(Treasure.Piece piece)
	{
		if (!isPieceCollected(piece))
		{
			// The flag is saved here, so ReleaseAllPieces puts the piece back in PiecesCollected
			// after a profile reload.
			ProfilePrefs.SetInt(piece.Name, 1);
			PiecesCollected.Add(piece);
			PiecesLeft.Remove(piece);
			EventUploader.logEvent("TreasurePieceCollected-" + piece.Name, true);
			
			GUI_Manager.MapGUIGO.SendMessage("UpdateData", SendMessageOptions.DontRequireReceiver);
			GUI_Manager.DialogueGUIGO.SendMessage("Setup", DialogueManager.DialogueCategories.TreasureFound, SendMessageOptions.DontRequireReceiver);

			GUI_Manager.TreasureCollectedPieceGUIGO.GetComponent<TreasurePieceCollectedGUI>().Setup(piece);
			return piece.Name;
		}
		return "N/A";
	}
	
	public static bool isPieceCollected(Treasure.Piece piece)
	{
		bool state = false;
		if (PiecesCollected.Contains(piece))
		{
			state = true;
		}
		
		return state;
	}
	
	public static void UpdateAllTreasureButtons()
	{
		foreach (KeyValuePair<Treasure.Piece, TreasurePageButton> TreasureButton in PieceButtons)
		{
			Treasure.Piece piece = TreasureButton.Key;
			TreasurePageButton pageButton = TreasureButton.Value;
			
			// The tick is cleared on every button and set again only for collected pieces. Lock is
			// only ever turned off here, and every highlight is cleared.
			pageButton.Tick.SetActiveRecursively(false);
			if (PiecesCollected.Contains(piece))
			{
				pageButton.Tick.SetActiveRecursively(true);
				pageButton.Lock.SetActiveRecursively(false);
			}
			
			pageButton.CurrentItemHighlight.SetActiveRecursively(false);
		}
	}
	
	public static Treasure.Piece GetRandomPiece()
	{
		// With nothing left, a new blank Piece is returned rather than null.
		Treasure.Piece newPiece = new Treasure.Piece();
		if (PiecesLeft.Count > 0)
		{
			int index = Random.Range(0, PiecesLeft.Count);
			newPiece = PiecesLeft[index];
		}
		return newPiece;
	}
}

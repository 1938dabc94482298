/*
 * Page button for one treasure piece. Setup, reached by SendMessage from TreasureSetup, shows the
 * piece image and a tick or a lock depending on whether it is collected. GoToPage asks the browser
 * to show the piece and turns on this button's highlight.
 */
using UnityEngine;

public class TreasurePageButton : MonoBehaviour 
{
	public Treasure.Piece Piece;
	public TreasureBrowser treasureBrowser;
	
	public GameObject CurrentItemHighlight;
	
	public UISprite Image;
	public GameObject Tick;
	public GameObject Lock;
	
	void Setup (Treasure.Piece piece) 
	{
		Piece = piece;
		
		Image.spriteName = piece.Image;
		Image.gameObject.transform.localScale = new Vector3(100f, 100f, 1f);
		
		Tick.SetActiveRecursively(TreasureManager.isPieceCollected(Piece));
		Lock.SetActiveRecursively(!TreasureManager.isPieceCollected(Piece));
	}
	
	void UpdateButtonState () 
	{
		Tick.SetActiveRecursively(TreasureManager.isPieceCollected(Piece));
		Lock.SetActiveRecursively(!TreasureManager.isPieceCollected(Piece));
		if (TreasureManager.isPieceCollected(Piece))
		{
			Tick.SetActiveRecursively(true);
			Lock.SetActiveRecursively(false);
		}
	}
	
	void GoToPage()
	{
		treasureBrowser.SendMessage("GoToPage", Piece, SendMessageOptions.DontRequireReceiver);
		// SendMessage runs at once, and the browser's GoToPage clears every highlight through
		// UpdateAllTreasureButtons, so this highlight has to be set after it.
		CurrentItemHighlight.SetActiveRecursively(true);
	}
}

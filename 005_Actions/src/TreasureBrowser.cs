/*
 * Treasure book screen. Open turns off player control, shows the treasure GUI and goes to the
 * first piece, and Close turns both back. GoToPage, also reached through SendMessage from page
 * buttons, keeps the piece, fills the labels and image, and shows the tick only for collected
 * pieces.
 */
using UnityEngine;

public class TreasureBrowser : MonoBehaviour 
{
	public GameObject TreasureGUI;
	public UISprite ItemImageSprite;
	public GameObject Tick;
	public UILabel DescLabel;
	public UILabel NameLabel;
	
	private Treasure.Piece CurrentPiece; 
	
	// Use this for initialization
	void Start() 
	{
		Close();
	}
	
	void Open()
	{
		playerControlScript pl = FindObjectOfType(typeof(playerControlScript)) as playerControlScript;
		if (pl != null)
		{
			pl.enabled = false;
		}
		BrowseTreasure(true);
		
		TreasureManager.UpdateAllTreasureButtons();
		if (TreasureManager.PiecesAll.Count > 0)
		{
			GoToPage(TreasureManager.PiecesAll[0]);
		}
	}
	
	void Close()
	{
		playerControlScript pl = FindObjectOfType(typeof(playerControlScript)) as playerControlScript;
		if (pl != null)
		{
			pl.enabled = true;
		}
		BrowseTreasure(false);
	}
	
	void BrowseTreasure(bool state)
	{
		// The GUI object is switched only when GUI_Manager has a non-empty TreasureGUI name.
		if (!string.IsNullOrEmpty(GUI_Manager.TreasureGUI))
		{
			GUI_Manager.TreasureGUIGO.SetActiveRecursively(state);
		}
	}
	
	void GoToPage(Treasure.Piece piece)
	{
		CurrentPiece = piece;
		Localize();
		ItemImageSprite.spriteName = piece.Image;
		
		TreasureManager.UpdateAllTreasureButtons();
		
		// The tick is cleared first so that a page opened after a collected one does not keep it
		// showing.
		Tick.SetActiveRecursively(false);
		if(TreasureManager.isPieceCollected(piece))
		{
			Tick.SetActiveRecursively(true);
			Debug.Log(piece.Name + "is collected");
		}
		
	}
	
	void Localize()
	{
		// Index 0 is always shown, so an empty localized list throws here.
		NameLabel.text = CurrentPiece.LocalizedName[0];
		DescLabel.text = CurrentPiece.LocalizedDescription[0];
	}
}

using UnityEngine;

/// <summary>
/// Pop-up on GUI_Manager.TreasureCollectedPieceGUIGO showing the treasure piece just found; it is
/// created hidden, Setup shows it and Close (by message) hides it again.
/// </summary>
public class TreasurePieceCollectedGUI : MonoBehaviour 
{
	public UISprite ItemImageSprite;
	public UILabel NameLabel;
	
	public void Setup(Treasure.Piece piece)
	{
		gameObject.SetActiveRecursively(true);
		ItemImageSprite.spriteName = piece.Image;
		// Shows entry 0 of the localized names, as the treasure browser does.
		NameLabel.text = piece.LocalizedName[0];
	}
	
	void Close()
	{
		gameObject.SetActiveRecursively(false);
	}
}

/*
 * Builds the treasure page list. Setup destroys the existing page buttons and clears
 * TreasureManager.PieceButtons. It then makes one button per piece in PiecesAll under
 * PageListPanel, links each to the drag camera and the browser, and registers it so
 * TreasureManager can refresh it.
 */
using UnityEngine;

public class TreasureSetup : MonoBehaviour {

	public UIDraggableCamera draggableCam;
	public UITable PageListPanel;
	
	public UnityEngine.Object TreasureButtonPrefab;	
	
	void Setup () 
	{
		foreach (TreasurePageButton button in TreasureManager.PieceButtons.Values)
		{
			// Buttons whose objects were already destroyed compare equal to null in Unity and are
			// skipped.
			if (button != null)
			{
				UnityEngine.Object.Destroy(button.gameObject);
			}
		}
		TreasureManager.PieceButtons.Clear();
		
		SetupTreasureGUI();
	}
	
    void SetupTreasureGUI()
    {
		// Nothing is built without a prefab or pieces, and PieceButtons stays empty.
		if (TreasureButtonPrefab == null || TreasureManager.PiecesAll.Count == 0)
		{
			return;
		}
		
		//set button images for each of the pieces
	    foreach (Treasure.Piece piece in TreasureManager.PiecesAll)
	    {
			TreasurePageButton treasureButton = MakeTreasureButton (piece);
			
			// Add throws on a duplicate piece, which is why Setup clears PieceButtons first.
			TreasureManager.PieceButtons.Add(piece, treasureButton);
		}
		
	    if (PageListPanel)
	    {
			PageListPanel.repositionNow = true;
	    }
	}
	
	TreasurePageButton MakeTreasureButton(Treasure.Piece piece)
	{
		GameObject newButton = (GameObject)Instantiate(TreasureButtonPrefab, Vector3.zero, new Quaternion(0f,0f,0f,0f));
		newButton.transform.parent = PageListPanel.transform;
		newButton.transform.position = new Vector3(40f, -40f, 0f);
        newButton.transform.localScale = new Vector3(1, 1, 1);
		
		UIDragCamera drag = newButton.GetComponent<UIDragCamera>();
		drag.draggableCamera = draggableCam;
		
		TreasurePageButton button = newButton.GetComponent<TreasurePageButton>();
		button.treasureBrowser = gameObject.GetComponent<TreasureBrowser>();
		// Setup is private on TreasurePageButton, so it is reached through SendMessage, which runs
		// it before the button is returned.
		button.SendMessage("Setup", piece, SendMessageOptions.DontRequireReceiver);
		return button;
	}
}

// Stand-in for the jigsaw kit's DemoJigsawPuzzle (the hooks the kit calls when a piece is picked, dropped or placed).
using UnityEngine;

public class DemoJigsawPuzzle : MonoBehaviour
{
	protected virtual void ActivatePiece(GameObject piece) { }
	protected virtual void DeactivatePiece(GameObject piece) { }
	protected virtual void PiecePlaced(GameObject piece) { }
}

/*
 * Tints jigsaw pieces by state, white when active or placed and light grey when inactive,
 * overriding the base puzzle's piece hooks.
 */
using UnityEngine;

public class DemoJigsawPuzzle_mac_ios : DemoJigsawPuzzle
{
	protected override void ActivatePiece( GameObject piece ) {
		piece.renderer.material.color = new Color(1f,1f,1f);
	}
	
	protected override void DeactivatePiece( GameObject piece ) {
		piece.renderer.material.color = new Color(0.8f, 0.8f, 0.8f);
	}
	
	protected override void PiecePlaced( GameObject piece ) {
		piece.renderer.material.color = new Color(1f, 1f, 1f);
	}
}

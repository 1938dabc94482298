// Stand-in for the jigsaw kit's DemoJigsawPuzzle: cuts its image into a grid of pieces laid in a row below the board;
// the mouse picks a piece, carries it and drops it, and a piece dropped near its place is placed there. The hooks are
// called for a piece picked, dropped and placed, and the solved puzzle sends solvedMessage to solvedReceiver.
using System.Collections.Generic;
using UnityEngine;

public class DemoJigsawPuzzle : MonoBehaviour
{
	public Texture2D image;
	public int piecesX = 3, piecesY = 3;
	public float snapDistance = 0.3f;
	public GameObject solvedReceiver;
	public string solvedMessage = "FinishLevel";

	readonly Dictionary<GameObject, Vector3> places = new Dictionary<GameObject, Vector3>();
	GameObject held;

	protected virtual void ActivatePiece(GameObject piece) { }
	protected virtual void DeactivatePiece(GameObject piece) { }
	protected virtual void PiecePlaced(GameObject piece) { }

	// The board is piecesX by piecesY units from the puzzle's position; each piece is one unit and shows its part of the image.
	void Start()
	{
		for (int y = 0; y < piecesY; y++)
			for (int x = 0; x < piecesX; x++)
			{
				GameObject piece = GameObject.CreatePrimitive(PrimitiveType.Cube);
				piece.name = "Piece-" + x + "-" + y;
				piece.transform.parent = transform;
				piece.renderer.material.mainTexture = image;
				piece.renderer.material.SetTextureScale("_MainTex", new Vector2(1f / piecesX, 1f / piecesY));
				piece.renderer.material.SetTextureOffset("_MainTex", new Vector2((float)x / piecesX, (float)y / piecesY));
				places[piece] = transform.position + new Vector3(x + 0.5f, y + 0.5f, 0f);
				piece.transform.position = transform.position + new Vector3(places.Count * 1.5f - 1f, -1.5f, 0f);
				DeactivatePiece(piece);
			}
	}

	void Update()
	{
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;
		if (Input.GetMouseButtonDown(0))
			foreach (GameObject piece in places.Keys)
				if (piece.collider.Raycast(ray, out hit, Mathf.Infinity)) { held = piece; ActivatePiece(piece); break; }
		if (held == null) return;
		float enter;
		if (new Plane(Vector3.forward, transform.position).Raycast(ray, out enter)) held.transform.position = ray.GetPoint(enter);
		if (!Input.GetMouseButtonUp(0)) return;
		if (Vector3.Distance(held.transform.position, places[held]) > snapDistance) DeactivatePiece(held);
		else
		{
			held.transform.position = places[held];
			held.collider.enabled = false;
			PiecePlaced(held);
			bool solved = true;
			foreach (GameObject piece in places.Keys) solved &= !piece.collider.enabled;
			if (solved && solvedReceiver != null) solvedReceiver.SendMessage(solvedMessage);
		}
		held = null;
	}
}

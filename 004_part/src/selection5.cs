/*
 * Handles red placement. On a mouse-button release it raycasts up to 100 units from the main
 * camera. When this cell's collider is hit during red's turn with menu at 5, it places a red piece
 * if the cell is empty.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class selection5 : MonoBehaviour
{
	public GameObject redPiece;

	public GameObject blackPiece;

	public AudioClip setPiece;

	public virtual void Update()
	{
		if (!((double)Time.timeScale != 1.0) && Input.GetMouseButtonUp(0))
		{
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hitInfo = default(RaycastHit);
			if (Physics.Raycast(ray, out hitInfo, 100f) && (UnityEngine.Object)hitInfo.collider.gameObject == (UnityEngine.Object)gameObject)
			{
				OnClick();
			}
		}
	}

	public virtual void OnClick()
	{
		if (game5.menu == 5 && game5.playerTurn == 1)
		{
			int num = 0;
			int num2 = 0;
			// World position maps to board index p / 2 + 8, the same mapping game5 uses.
			num = (int)(transform.position.x / 2f + 8f);
			num2 = (int)(transform.position.z / 2f + 8f);
			if (game5.fields[num, num2] == 0)
			{
				if (game5.playerTurn == 1)
				{
					audio.PlayOneShot(setPiece);
					game5.moveCount++;
					UnityEngine.Object.Instantiate(redPiece, new Vector3(transform.position.x, 0f, transform.position.z), Quaternion.identity);
					game5.fields[num, num2] = 1;
					// Setting the turn to 10 lets game5 start black's move on a later frame.
					game5.playerTurn = 10;
				}
				else
				{
					audio.PlayOneShot(setPiece);
					game5.moveCount++;
					UnityEngine.Object.Instantiate(blackPiece, new Vector3(transform.position.x, 0f, transform.position.z), Quaternion.identity);
					game5.fields[num, num2] = 10;
					game5.playerTurn = 1;
				}
			}
		}
	}

	public virtual void Main()
	{
	}
}

/*
 * Makes the cursor follow the mouse. Every frame it raycasts from the mouse, with no click needed.
 * When this cell is under the pointer during red's turn, with the game not paused and not yet
 * decided, it moves game5.selectionPiece onto the cell.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class trig : MonoBehaviour
{
	public virtual void Update()
	{
		if (!((double)Time.timeScale != 1.0))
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
		if (game5.playerTurn == 1 && game5.menu != 6 && game5.winner == 0)
		{
			game5.selectionPiece.transform.position = new Vector3(transform.position.x, 0f, transform.position.z);
		}
	}

	public virtual void Main()
	{
	}
}

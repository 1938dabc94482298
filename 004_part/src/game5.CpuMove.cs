using System;
using UnityEngine;

public partial class game5 : MonoBehaviour
{
	/// <summary>
	/// Plays the CPU's piece at a cell in ToNotation form, letter a..o for x 1..15 then the row
	/// number for y, as the keyboard move does. An occupied cell is left alone and the CPU tries
	/// again on its next turn.
	/// </summary>
	public virtual void PlayMove(string notation)
	{
		int x = notation[0] - 'a' + 1;
		int y = int.Parse(notation.Substring(1));
		if (fields[x, y] == 0)
		{
			audio.PlayOneShot(setPiece);
			moveCount++;
			UnityEngine.Object.Instantiate(blackPiece, new Vector3((float)((x - 8) * 2), 0f, (float)((y - 8) * 2)), Quaternion.identity);
			fields[x, y] = 10;
			playerTurn = 1;
		}
	}
}

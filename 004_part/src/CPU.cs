using System;
using UnityEngine;

/// <summary>
/// The computer player of Ludo, on the object named "CPU". On a computer side's turn it throws the
/// die once (isThrow) and then picks one movable token once (isSelect); game, dice and piece1 clear
/// both flags whenever the state moves on.
/// </summary>
[Serializable]
public class CPU : MonoBehaviour
{
	public bool isThrow;
	public bool isSelect;
	public game gameScript;
	public dice diceScript;
	public virtual void Start()
	{
		this.gameScript = (game)GameObject.Find("game").GetComponent("game");
		this.diceScript = (dice)GameObject.Find("dice").GetComponent("dice");
	}
	
	public virtual void Update()
	{
		if (game.winner != 0 || this.gameScript.players[game.turn] != 2) {
			return;
		}
		if (game.gameMode == 4 && !this.isThrow && !this.diceScript.count) {
			this.isThrow = true;
			this.diceScript.CPUDice();
		}
		if (game.gameMode == 3 && !this.isSelect) {
			this.isSelect = true;
			piece1 choice = this.ChoosePiece();
			if (choice != null) {
				choice.Click(game.turn);
			}
		}
	}
	
	/// <summary>
	/// Among the movable tokens a capture comes first, then a move into a home field, else the token
	/// with the fewest fields left to its road end.
	/// </summary>
	public virtual piece1 ChoosePiece()
	{
		piece1 best = null;
		foreach (GameObject piece in GameObject.FindGameObjectsWithTag("P" + game.turn)) {
			piece1 token = (piece1)piece.GetComponent(typeof(piece1));
			if (!token.CanIMove(game.diceNo, game.turn)) {
				continue;
			}
			if (token.pMode == 1 && token.CanCPUEat()) {
				return token;
			}
			if (token.pMode == 1 && token.IsCPUHouse()) {
				return token;
			}
			if (best == null || token.GetCPUHouseDist() < best.GetCPUHouseDist()) {
				best = token;
			}
		}
		return best;
	}
}

/*
 * Rolls the die, either when a human clicks it or when the CPU script calls CPUDice, and stores
 * the value in the static drop. Setting count starts the spin in Update. After about a second
 * SetDice shows the rolled face, copies it to game.diceNo and uses up one throw. ChangeMode then
 * opens piece selection, grants another throw or passes the turn.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang;

[Serializable]
public class dice : MonoBehaviour
{
	/// <summary>
	/// Last rolled value, 1 to 6, shared statically; CheckForMove passes it to each piece.
	/// </summary>
	[NonSerialized]
	public static int drop;
	public float counter;
	public bool count;
	public game gameScript;
	public CPU cpuScript;
	public UnityEngine.AudioClip diceSound;
	public string pauseText = "Pause";
	public bool isOpen;
	public UnityEngine.GameObject sixOnDicePrefab;
	public virtual void Start()
	{
		gameScript = (game)GameObject.Find("game").GetComponent("game");
		cpuScript = (CPU)GameObject.Find("CPU").GetComponent("CPU");
	}
	
	public virtual void Update()
	{
		bool rolling = true;
		if (Input.GetMouseButtonUp(0)) {
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit = default(RaycastHit);
			if (Physics.Raycast(ray, out hit, ((float)100))) {
				if ((hit.collider.gameObject).name == "dice") {
					this.OnDiceClick();
				}
			}
		}
		// count is the spinning flag: counter grows by 10 per second, so the spin ends after about
		// one second whatever the frame rate.
		if (this.count == rolling) {
			this.counter += 10 * Time.deltaTime;
			this.gameObject.transform.Rotate(800 * Time.deltaTime, 1000 * Time.deltaTime, 800 * Time.deltaTime);
			if (!(this.counter < 10)) {
				this.counter = 0;
				this.count = false;
				this.SetDice();
			}
		}
	}
	
	public virtual void OnDiceClick()
	{
		// A human may roll only while the game waits for a throw (mode 4), with no winner, on a
		// human seat's turn, and not mid-spin. Random.Range with int bounds excludes 7, so drop is
		// 1 to 6.
		if (game.gameMode == 4 && game.winner == 0 && this.gameScript.players[game.turn] == 1 && !this.count) {
			dice.drop = UnityEngine.Random.Range(1, 7);
			this.count = true;
			this.gameScript.DiceSound();
		}
	}
	
	/// <summary>
	/// Same roll as a click, but without the mode, winner or seat checks; only the spin guard
	/// remains.
	/// </summary>
	public virtual void CPUDice()
	{
		if (!this.count) {
			dice.drop = UnityEngine.Random.Range(1, 7);
			this.gameScript.DiceSound();
			this.count = true;
		}
	}
	
	public virtual void SetDice()
	{
		int face = dice.drop;
		if (face == 1) {
			this.transform.eulerAngles = new Vector3(0, 135, 180);
		} else {
			if (face == 2) {
				this.transform.eulerAngles = new Vector3(90, 45, 0);
			} else {
				if (face == 3) {
					this.transform.eulerAngles = new Vector3(0, 45, -90);
				} else {
					if (face == 4) {
						this.transform.eulerAngles = new Vector3(0, 45, 90);
					} else {
						if (face == 5) {
							this.transform.eulerAngles = new Vector3(-90, 45, 0);
						} else {
							if (face == 6) {
								// isOpen is never cleared in this class, so the open sound plays
								// at most once per die, and not while the CPU is selecting.
								if (!this.isOpen && !this.cpuScript.isSelect) {
									this.isOpen = true;
									this.gameScript.OpenPlayerSound();
								}
								if (this.sixOnDicePrefab != null) {
									GameObject effect = (GameObject)Instantiate(this.sixOnDicePrefab, this.transform.position, this.transform.rotation);
									Destroy(effect, 2f);
								}
								this.transform.eulerAngles = new Vector3(0, 135, 0);
							}
						}
					}
				}
			}
		}
		// diceNo must be set before ChangeMode, because CanIMove reads game.diceNo for pieces on
		// the track.
		game.diceNo = dice.drop;
		game.throwNo--;
		this.ChangeMode();
	}
	
	public virtual void ChangeMode()
	{
		bool canMove = default(bool);
		canMove = this.CheckForMove();
		if (canMove) {
			game.gameMode = 3;
			this.cpuScript.isSelect = false;
		} else {
			// A six that no piece can use still grants one more throw. Example: with no piece out,
			// CheckThrowNo gave 3 throws. A roll of 4 leaves 2, so the CPU flags reset and the
			// same side rolls again. The third miss leaves 0 and passes the turn.
			if (game.diceNo == 6) {
				game.throwNo = 1;
			}
			if (game.throwNo > 0) {
				this.cpuScript.isThrow = false;
				this.cpuScript.isSelect = false;
			} else {
				this.gameScript.ChangePlayer();
			}
		}
	}
	
	public virtual bool CheckForMove()
	{
		int player = default(int);
		GameObject[] pieces = null;
		int current = game.turn;
		if (current == 1) {
			pieces = GameObject.FindGameObjectsWithTag("P1");
			player = 1;
		} else {
			if (current == 2) {
				pieces = GameObject.FindGameObjectsWithTag("P2");
				player = 2;
			} else {
				if (current == 3) {
					pieces = GameObject.FindGameObjectsWithTag("P3");
					player = 3;
				} else {
					if (current == 4) {
						pieces = GameObject.FindGameObjectsWithTag("P4");
						player = 4;
					}
				}
			}
		}
		bool canMove = default(bool);
		foreach (GameObject piece in pieces) {
			if (piece == null) {
				continue;
			}
			
			canMove = ((piece1)piece.GetComponent(typeof(piece1))).CanIMove(dice.drop, player);
			if (canMove) {
				return true;
			}
		}
		return false;
	}
}

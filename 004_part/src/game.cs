/*
 * Keeps the match state that the dice, piece and CPU scripts share through static fields. This
 * covers whose turn it is, the mode, the last roll, the throws left, the winner, and f, which maps
 * each board field number to the seat on it (0 for empty). Awake fixes the seats, and then Start
 * spawns four pieces per occupied seat and opens the first throw. Update looks for a winner each
 * frame and reports the result once. Mode 4 waits for a throw, 3 lets a piece be selected, and 2
 * lasts while a piece moves.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang;

[Serializable]
public class game : MonoBehaviour
{
	public string GameMenuSceneName;
	[NonSerialized]
	public static int[] p1start = new int[5];
	[NonSerialized]
	public static int[] p2start = new int[5];
	[NonSerialized]
	public static int[] p3start = new int[5];
	[NonSerialized]
	public static int[] p4start = new int[5];
	/// <summary>
	/// Indexed 1 to 4, slot 0 unused; only 1 and 2 count as occupied seats, and only 1 may click
	/// the die or pieces.
	/// </summary>
	public int[] players;
	public UnityEngine.GameObject p1o;
	public UnityEngine.GameObject p2o;
	public UnityEngine.GameObject p3o;
	public UnityEngine.GameObject p4o;
	
	[NonSerialized]
	public static int turn;
	[NonSerialized]
	public static int[] f;
	[NonSerialized]
	public static int gameMode;
	/// <summary>
	/// Names of the scene objects marking each side's four base slots, read at indices 1 to 4, so
	/// each array needs at least five entries.
	/// </summary>
	public string[] p1base;
	public string[] p2base;
	public string[] p3base;
	public string[] p4base;
	[NonSerialized]
	public static int diceNo;
	[NonSerialized]
	public static int throwNo;
	[NonSerialized]
	public static UnityScript.Lang.Array moveList;
	[NonSerialized]
	public static GameObject selection;
	[NonSerialized]
	public static Vector3 startPos;
	[NonSerialized]
	public static int cmove;
	[HideInInspector]
	public float counter;
	private bool resultShown;
	public UnityScript.Lang.Array p1pieces;
	public UnityScript.Lang.Array p2pieces;
	public UnityScript.Lang.Array p3pieces;
	public UnityScript.Lang.Array p4pieces;
	
	public dice diceScript;
	public CPU cpuScript;
	[NonSerialized]
	public static int winner;
	public UnityEngine.AudioClip pieceSound;
	public UnityEngine.AudioClip diceSound;
	public UnityEngine.AudioClip winSound;
	public UnityEngine.AudioClip loseSound;
	public UnityEngine.AudioClip openPlayerSound;
	/// <summary>
	/// Side 1 is human and side 2 computer unless the setup screen's seats came along with the
	/// "setup" object; f gets 57 slots so fields 1 to 56 index directly.
	/// </summary>
	public virtual void Awake()
	{
		this.players[1] = 1;
		this.players[2] = 2;
		this.players[3] = 0;
		this.players[4] = 0;
		GameObject setupObject = GameObject.Find("setup");
		if (setupObject) {
			setup seats = setupObject.GetComponent<setup>();
			this.players[1] = seats.p1set;
			this.players[2] = seats.p2set;
			this.players[3] = seats.p3set;
			this.players[4] = seats.p4set;
		}
		game.turn = 1;
		game.winner = 0;
		game.f = new int[57];
	}
	
	public virtual void Start()
	{
		this.diceScript = (dice)GameObject.Find("dice").GetComponent("dice");
		this.cpuScript = (CPU)GameObject.Find("CPU").GetComponent("CPU");
		// CreatePlayers must run before CheckThrowNo, which finds the side's pieces by tag.
		this.CreatePlayers();
		this.CheckThrowNo(game.turn);
		game.gameMode = 4;
		this.cpuScript.isThrow = false;
		this.cpuScript.isSelect = false;
		GameObject setupObject = null;
		// The setup object is destroyed only after Awake has copied its seats.
		setupObject = GameObject.Find("setup");
		Destroy(setupObject);
	}
	
	/// <summary>
	/// Once a winner exists the win or lose sound is played and the result flags are set a single
	/// time.
	/// </summary>
	public virtual void Update()
	{
		if (game.winner == 0) {
			this.CheckForWinner();
		} else if (!this.resultShown) {
			bool won = false;
			if (this.players[game.winner] == 1) {
				won = true;
				// A human seat won; a computer side's win counts as a loss.
				CurrentMiniGame.Score = 1;
				this.audio.PlayOneShot(this.winSound);
			} else {
				this.audio.PlayOneShot(this.loseSound);
			}
			CurrentMiniGame.Won = won;
			CurrentMiniGame.Finished = true;
			this.resultShown = true;
		}
	}
	
	public virtual void CreatePlayers()
	{
		int i = default(int);
		Vector3 position = default(Vector3);
		GameObject piece = null;
		// Each occupied seat gets four pieces on its base slots. baseField remembers the slot so a
		// captured piece can be sent back to it, and the matching start array marks slots 1 to 4.
		if (this.players[1] == 1 || this.players[1] == 2) {
			this.p1pieces = new UnityScript.Lang.Array();
			i = 1;
			while (i <= 4) {
				position = default(Vector3);
				piece = null;
				position = GameObject.Find(this.p1base[i]).transform.position;
				piece = (GameObject)Instantiate(this.p1o, position, UnityEngine.Quaternion.identity);
				game.p1start[i] = 1;
				this.p1pieces.Add(piece);
				((piece1)piece.GetComponent(typeof(piece1))).baseField = i;
				i++;
			}
		}
		if (this.players[2] == 1 || this.players[2] == 2) {
			this.p2pieces = new UnityScript.Lang.Array();
			i = 1;
			while (i <= 4) {
				position = GameObject.Find(this.p2base[i]).transform.position;
				piece = (GameObject)Instantiate(this.p2o, position, UnityEngine.Quaternion.identity);
				game.p2start[i] = 1;
				this.p2pieces.Add(piece);
				((piece1)piece.GetComponent(typeof(piece1))).baseField = i;
				i++;
			}
		}
		if (this.players[3] == 1 || this.players[3] == 2) {
			this.p3pieces = new UnityScript.Lang.Array();
			i = 1;
			while (i <= 4) {
				position = GameObject.Find(this.p3base[i]).transform.position;
				piece = (GameObject)Instantiate(this.p3o, position, UnityEngine.Quaternion.identity);
				game.p3start[i] = 1;
				this.p3pieces.Add(piece);
				((piece1)piece.GetComponent(typeof(piece1))).baseField = i;
				i++;
			}
		}
		if (this.players[4] == 1 || this.players[4] == 2) {
			this.p4pieces = new UnityScript.Lang.Array();
			i = 1;
			while (i <= 4) {
				position = GameObject.Find(this.p4base[i]).transform.position;
				piece = (GameObject)Instantiate(this.p4o, position, UnityEngine.Quaternion.identity);
				game.p4start[i] = 1;
				this.p4pieces.Add(piece);
				((piece1)piece.GetComponent(typeof(piece1))).baseField = i;
				i++;
			}
		}
	}
	
	public virtual void ChangeMode()
	{
		// A six keeps the turn with one more throw, and anything else passes it. Either way the
		// game waits for a throw again with the CPU flags cleared.
		if (game.diceNo == 6) {
			game.gameMode = 4;
			this.cpuScript.isThrow = false;
			this.cpuScript.isSelect = false;
			game.throwNo = 1;
		} else {
			this.ChangePlayer();
			game.gameMode = 4;
			this.cpuScript.isThrow = false;
			this.cpuScript.isSelect = false;
		}
	}
	
	public virtual void ChangePlayer()
	{
		int next = default(int);
		// Tries the next seats in order, wrapping past 4: from turn 3 it tries 4, 1, 2 and then 3
		// itself, taking the first occupied seat. With one occupied seat the turn returns to it;
		// with none, turn stays unchanged.
		for (int i = 1; i < 5; i++) {
			next = game.turn;
			next += i;
			if (next > 4) {
				next -= 4;
			}
			if (this.players[next] == 1 || this.players[next] == 2) {
				game.turn = next;
				this.CheckThrowNo(next);
				break;
			}
		}
		game.gameMode = 4;
		this.cpuScript.isThrow = false;
		this.cpuScript.isSelect = false;
	}
	
	/// <summary>
	/// Gives three throws when none of the side's pieces is on the track (pMode 1), otherwise one.
	/// </summary>
	public virtual void CheckThrowNo(int a)
	{
		int count = default(int);
		string pieceTag = null;
		int player = a;
		if (player == 1) {
			pieceTag = "P1";
		} else {
			if (player == 2) {
				pieceTag = "P2";
			} else {
				if (player == 3) {
					pieceTag = "P3";
				} else {
					if (player == 4) {
						pieceTag = "P4";
					}
				}
			}
		}
		GameObject[] pieces = null;
		pieces = GameObject.FindGameObjectsWithTag(pieceTag);
		int mode;
		foreach (GameObject piece in pieces) {
			mode = default(int);
			mode = ((piece1)piece.GetComponent(typeof(piece1))).pMode;
			if (mode == 1) {
				count++;
			}
		}
		if (count == 0) {
			game.throwNo = 3;
		} else {
			game.throwNo = 1;
		}
	}
	
	public virtual void CheckForWinner()
	{
		int p1h = default(int);
		int p2h = default(int);
		int p3h = default(int);
		int p4h = default(int);
		int st = default(int);
		int en = default(int);
		int nx = default(int);
		// A side wins when its four home fields all hold its own number: side 1 fields 53 to 56,
		// side 2 11 to 14, side 3 25 to 28, side 4 39 to 42. Sides are checked in that order, so
		// the first complete one is reported.
		en = 53;
		nx = 0;
		while (nx < 4) {
			st = en + nx;
			if (game.f[st] == 1) {
				p1h++;
			}
			nx++;
		}
		if (p1h == 4) {
			game.winner = 1;
		} else {
			en = 11;
			nx = 0;
			while (nx < 4) {
				st = en + nx;
				if (game.f[st] == 2) {
					p2h++;
				}
				nx++;
			}
			if (p2h == 4) {
				game.winner = 2;
			} else {
				en = 25;
				nx = 0;
				while (nx < 4) {
					st = en + nx;
					if (game.f[st] == 3) {
						p3h++;
					}
					nx++;
				}
				if (p3h == 4) {
					game.winner = 3;
				} else {
					en = 39;
					nx = 0;
					while (nx < 4) {
						st = en + nx;
						if (game.f[st] == 4) {
							p4h++;
						}
						nx++;
					}
					if (p4h == 4) {
						game.winner = 4;
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Sound helpers for the dice and piece scripts; PlayOneShot lets overlapping sounds play
	/// together.
	/// </summary>
	public virtual void MoveSound()
	{
		this.audio.PlayOneShot(this.pieceSound);
	}
	
	public virtual void DiceSound()
	{
		this.audio.PlayOneShot(this.diceSound);
	}
	
	public virtual void OpenPlayerSound()
	{
		this.audio.PlayOneShot(this.openPlayerSound);
	}
}

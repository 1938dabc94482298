/*
 * Controls one playing piece: it leaves its base on a six, walks the track field by field, hops
 * over fields in skipFields, captures an opponent on its landing field and finishes in its home
 * stretch. A human click runs OnClick and then Click. CreateMoveList lists the fields the move
 * passes. MakeMoveList turns that list into waypoints and writes the move into game.f. Update then
 * animates the hops through MovePiece, and ChangeMode hands back the turn. CanIMove, CanCPUEat,
 * CanCPUMove and IsCPUHouse only read state. pMode is 0 in base, 1 on the track and 2 once no home
 * field ahead is free.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang;

[Serializable]
public class piece1 : MonoBehaviour
{
	/// <summary>
	/// Fields walked since leaving base; once it reaches roadLimit the piece uses its home stretch
	/// (nearHome), where a move is cField plus the roll, without skips or wrapping.
	/// </summary>
	public int road;
	public int roadLimit;
	public int roadEnd;
	/// <summary>
	/// Last field of the home stretch; near home a move may not pass it.
	/// </summary>
	public int fieldLimit;
	public bool nearHome;
	public int[] homeFields;
	/// <summary>
	/// Fields the walk jumps over by adding 4; see GetTargetField.
	/// </summary>
	public int[] skipFields;
	public int sField;
	/// <summary>
	/// sField is the field a piece enters on, cField the field it stands on (0 in base), and
	/// baseField its base slot, 1 to 4.
	/// </summary>
	public int cField;
	public int baseField;
	public int pMode;
	public UnityEngine.AnimationCurve moveCurve;
	public bool moving;
	public float counter;
	public Vector3 startPos;
	public UnityScript.Lang.Array moveList;
	public int cmove;
	public UnityEngine.GameObject eatOpponentPrefab;
	public UnityEngine.GameObject circleCompletePrefab;
	public game gameScript;
	public CPU cpuScript;
	/// <summary>
	/// Seat and field of the opponent to capture when the current move ends; both are 0 when none
	/// is pending.
	/// </summary>
	public int toEatP;
	public int toEatF;
	public UnityScript.Lang.Array FL;
	public bool isCircleCompleted;
	public virtual void Start()
	{
		this.gameScript = (game)GameObject.Find("game").GetComponent("game");
		this.cpuScript = (CPU)GameObject.Find("CPU").GetComponent(typeof(CPU));
	}
	
	public virtual void Update()
	{
		if (Input.GetMouseButtonUp(0)) {
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit = default(RaycastHit);
			if (Physics.Raycast(ray, out hit, ((float)200)) && hit.collider.gameObject == this.gameObject) {
				this.OnClick();
			}
		}
		// Counts empty fields between the current field and fieldLimit. When none are left,
		// including when the piece already stands on fieldLimit, it drops to mode 2 and no longer
		// counts as movable or as on the track.
		if (this.nearHome && this.pMode == 1) {
			int remaining = default(int);
			int free = default(int);
			remaining = this.fieldLimit - this.cField;
			if (remaining > 0) {
				for (int i = 1; i <= remaining; i++) {
					if (game.f[this.cField + i] == 0) {
						free++;
					}
				}
			}
			if (free == 0) {
				this.pMode = 2;
			}
		}
		// The circle effect fires once per piece, guarded by isCircleCompleted.
		if (this.road >= this.roadLimit) {
			this.nearHome = true;
			if (!this.isCircleCompleted) {
				this.isCircleCompleted = true;
				if (this.circleCompletePrefab != null) {
					GameObject effect = (GameObject)Instantiate(this.circleCompletePrefab, this.transform.position, this.transform.rotation);
					Destroy(effect, 2f);
				}
			}
		}
		if (this.moving) {
			this.MovePiece(this.toEatP, this.toEatF);
		}
	}
	
	public virtual void OnClick()
	{
		// Reacts only in selection mode (3), with no winner, on this piece's side's turn, and for
		// a human seat.
		if (game.gameMode == 3 && game.winner == 0) {
			string pieceTag = this.gameObject.tag;
			if (pieceTag == "P1") {
				if (game.turn == 1 && this.gameScript.players[1] == 1) {
					this.Click(game.turn);
				}
			} else {
				if (pieceTag == "P2") {
					if (game.turn == 2 && this.gameScript.players[2] == 1) {
						this.Click(game.turn);
					}
				} else {
					if (pieceTag == "P3") {
						if (game.turn == 3 && this.gameScript.players[3] == 1) {
							this.Click(game.turn);
						}
					} else {
						if (pieceTag == "P4") {
							if (game.turn == 4 && this.gameScript.players[4] == 1) {
								this.Click(game.turn);
							}
						}
					}
				}
			}
		}
	}
	
	public virtual void Click(int p)
	{
		int target = default(int);
		if (this.pMode == 1) {
			if (!this.nearHome) {
				target = default(int);
				target = this.GetTargetField(this.cField, game.diceNo);
				// Only the side's own piece blocks the target; an opponent there is captured at
				// the end of the move. road grows by the roll only on this branch.
				if (game.f[target] != p) {
					this.CreateMoveList();
					this.MakeMoveList();
					this.road += game.diceNo;
				}
			} else {
				target = this.cField + game.diceNo;
				// An overshooting roll is refused. If another piece could use the roll, nothing
				// happens and the player must pick again. If none can, a six still grants one more
				// throw and any other roll passes the turn.
				if (target > this.fieldLimit) {
					if (game.diceNo == 6) {
						bool canMove = default(bool);
						canMove = this.CheckForMove();
						if (canMove) {
							return;
						}
						this.moving = false;
						game.gameMode = 4;
						this.cpuScript.isThrow = false;
						this.cpuScript.isSelect = false;
						game.throwNo = 1;
					} else {
						bool canMove = default(bool);
						canMove = this.CheckForMove();
						if (canMove) {
							return;
						}
						this.ChangePlayer();
					}
				} else {
					if (game.f[target] != p) {
						this.CreateMoveList();
						this.MakeMoveList();
					}
				}
			}
		}
		UnityEngine.Vector3 position = default(UnityEngine.Vector3);
		// Leaving base needs a six and a start field not held by the own side. This block cannot
		// follow a track move above, since those need pMode 1.
		if (game.diceNo == 6 && this.pMode == 0 && game.f[this.sField] != game.turn) {
			int current = game.turn;
			if (current == 1) {
				// The start field's marker is found by its tag, the field number as text, the same
				// lookup MakeMoveList uses.
				position = GameObject.FindWithTag("1").transform.position;
			} else {
				if (current == 2) {
					position = GameObject.FindWithTag("15").transform.position;
				} else {
					if (current == 3) {
						position = GameObject.FindWithTag("29").transform.position;
					} else {
						if (current == 4) {
							position = GameObject.FindWithTag("43").transform.position;
						}
					}
				}
			}
			this.transform.position = position;
			this.pMode = 1;
			this.cField = this.sField;
			if (game.f[this.sField] != 0 && game.f[this.sField] != game.turn) {
				this.toEatP = game.f[this.sField];
				this.toEatF = this.sField;
				this.EatPiece(this.toEatP, this.toEatF);
			}
			// The start field is marked after the capture, and ChangePlayMode grants one more
			// throw for the six.
			game.f[this.sField] = game.turn;
			this.ChangePlayMode();
		}
	}
	
	public virtual int GetTargetField(int a, int b)
	{
		bool yes = true;
		int field = default(int);
		bool shifted = default(bool);
		bool isSkip = default(bool);
		// Walks b steps from a. A step that lands on a skip field adds 4, and every later step
		// keeps that offset; values above 56 wrap. Example with skipFields holding 13: from 11
		// with 3 steps the fields are 12, 17 and 18, so it returns 18. From 54 with 4 steps and no
		// skips: 55, 56, 1, 2. With b of 0 it returns 0.
		for (int i = 1; i <= b; i++) {
			field = a + i;
			isSkip = this.CheckField(field);
			bool skip = isSkip;
			if (skip == yes) {
				field = field + 4;
				shifted = true;
			} else {
				if (!skip) {
					if (shifted) {
						field = field + 4;
					}
				}
			}
			if (field > 56) {
				field = field - 56;
			}
		}
		return field;
	}
	
	public virtual void ChangePlayMode()
	{
		this.cpuScript.isThrow = false;
		this.cpuScript.isSelect = false;
		game.gameMode = 4;
		game.throwNo = 1;
	}
	
	public virtual void MakeMoveList()
	{
		UnityEngine.Vector3 position = default(UnityEngine.Vector3);
		// Occupied fields along the way are left out, so the piece hops past them. An opponent on
		// the last field is added back as the final waypoint and recorded for capture.
		this.moveList = new UnityScript.Lang.Array();
		int i;
		for (i = 0; i < this.FL.length; i++) {
			if (game.f[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(this.FL[i])] == 0) {
				position = GameObject.FindWithTag(this.FL[i].ToString()).transform.position;
				this.moveList.Add(position);
			}
		}
		int last = default(int);
		last = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(this.FL[this.FL.length - 1]);
		if (game.f[last] != 0 && game.f[last] != game.turn) {
			this.toEatP = game.f[last];
			this.toEatF = last;
			position = GameObject.FindWithTag(last.ToString()).transform.position;
			this.moveList.Add(position);
		}
		// Board state is written before the animation starts: the old field is cleared and the
		// landing field gets the mover's seat. Mode 2 blocks clicks and rolls until ChangeMode.
		this.startPos = this.transform.position;
		game.f[this.cField] = 0;
		game.f[last] = game.turn;
		this.cField = last;
		game.gameMode = 2;
		this.moving = true;
	}
	
	public virtual void CreateMoveList()
	{
		bool yes = true;
		bool isSkip = default(bool);
		int field = default(int);
		bool shifted = default(bool);
		this.FL = new UnityScript.Lang.Array();
		// Must walk exactly like GetTargetField, so that the last entry equals the target Click
		// and CanIMove checked.
		for (int i = 1; i <= game.diceNo; i++) {
			field = this.cField + i;
			isSkip = this.CheckField(field);
			bool skip = isSkip;
			if (skip == yes) {
				field = field + 4;
				shifted = true;
			} else {
				if (!skip) {
					if (shifted) {
						field = field + 4;
					}
				}
			}
			if (field > 56) {
				field = field - 56;
			}
			this.FL.Add(field);
		}
	}
	
	public virtual bool CheckField(int a)
	{
		for (int i = 0; i < this.skipFields.Length; i++) {
			if (a == this.skipFields[i]) {
				return true;
			}
		}
		return false;
	}
	
	public virtual bool CanIMove(int dc, int p)
	{
		int target = default(int);
		// A piece in base can move only on a six with its start field not held by seat p; every
		// other pMode 0 case ends in false.
		if (this.pMode == 0) {
			if (dc == 6) {
				if (game.f[this.sField] != p) {
					return true;
				}
			} else {
				return false;
			}
		}
		if (this.pMode == 1) {
			target = this.cField + dc;
			if (!this.nearHome) {
				int field = default(int);
				// The roll here comes from game.diceNo, not dc; SetDice makes them equal before
				// dice.CheckForMove runs.
				field = this.GetTargetField(this.cField, game.diceNo);
				return game.f[field] == p ? false : true;
			} else {
				// Near home the target must not pass fieldLimit or hold the own side.
				return target <= this.fieldLimit ? game.f[target] == p ? false : true : false;
			}
		} else {
			return false;
		}
	}
	
	public virtual void MovePiece(int ep, int ef)
	{
		float height = default(float);
		UnityEngine.Vector3 position = default(UnityEngine.Vector3);
		// counter grows by 5 per second, so each hop takes about 0.2 seconds. The position moves
		// linearly toward waypoint cmove while moveCurve supplies the height.
		if (!(this.counter >= 1)) {
			this.counter += 5 * Time.deltaTime;
			height = this.moveCurve.Evaluate(this.counter);
			position = UnityEngine.Vector3.Lerp(this.startPos, (UnityEngine.Vector3)this.moveList[this.cmove], this.counter);
			position.y = height;
			this.transform.position = position;
		} else {
			this.counter = 0;
			this.gameScript.MoveSound();
			if (this.cmove < this.moveList.length - 1) {
				this.cmove = this.cmove + 1;
				this.startPos = this.transform.position;
			} else {
				this.cmove = 0;
				// The capture waits until the last hop lands; game.f already names the mover, so
				// EatPiece only resets the captured piece.
				if (this.toEatP > 0 || this.toEatF > 0) {
					this.EatPiece(ep, ef);
				}
				this.ChangeMode();
			}
		}
	}
	
	public virtual void EatPiece(int a, int b)
	{
		if (this.eatOpponentPrefab != null) {
			GameObject effect = (GameObject)Instantiate(this.eatOpponentPrefab, this.transform.position, this.transform.rotation);
			Destroy(effect, 2f);
		}
		string pieceTag = null;
		// Finds the piece of side a on field b, resets it to base state and moves it to its base
		// slot; only the first match is reset.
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
		int field;
		int baseIndex;
		string baseName;
		UnityEngine.Vector3 basePosition;
		int owner;
		foreach (GameObject piece in pieces) {
			field = default(int);
			field = ((piece1)piece.GetComponent(typeof(piece1))).cField;
			if (field == b) {
				((piece1)piece.GetComponent(typeof(piece1))).cField = 0;
				((piece1)piece.GetComponent(typeof(piece1))).road = 0;
				((piece1)piece.GetComponent(typeof(piece1))).nearHome = false;
				((piece1)piece.GetComponent(typeof(piece1))).pMode = 0;
				baseIndex = default(int);
				baseName = null;
				basePosition = default(UnityEngine.Vector3);
				baseIndex = ((piece1)piece.GetComponent(typeof(piece1))).baseField;
				owner = a;
				if (owner == 1) {
					baseName = this.gameScript.p1base[baseIndex];
				} else {
					if (owner == 2) {
						baseName = this.gameScript.p2base[baseIndex];
					} else {
						if (owner == 3) {
							baseName = this.gameScript.p3base[baseIndex];
						} else {
							if (owner == 4) {
								baseName = this.gameScript.p4base[baseIndex];
							}
						}
					}
				}
				basePosition = GameObject.Find(baseName).transform.position;
				piece.transform.position = basePosition;
				this.toEatP = 0;
				this.toEatF = 0;
				break;
			}
		}
	}
	
	/// <summary>
	/// Same rule as game.ChangeMode: a six gives the mover one more throw, otherwise the turn
	/// passes.
	/// </summary>
	public virtual void ChangeMode()
	{
		this.moving = false;
		if (game.diceNo == 6) {
			this.moving = false;
			game.throwNo = 1;
			game.gameMode = 4;
			this.cpuScript.isThrow = false;
			this.cpuScript.isSelect = false;
		} else {
			this.ChangePlayer();
		}
	}
	
	/// <summary>
	/// Same seat scan and throw count as game.ChangePlayer and game.CheckThrowNo.
	/// </summary>
	public virtual void ChangePlayer()
	{
		int next = default(int);
		for (int i = 1; i < 5; i++) {
			next = game.turn;
			next += i;
			if (next > 4) {
				next -= 4;
			}
			if (this.gameScript.players[next] == 1 || this.gameScript.players[next] == 2) {
				game.turn = next;
				this.CheckThrowNo(next);
				break;
			}
		}
		game.gameMode = 4;
		this.cpuScript.isThrow = false;
		this.cpuScript.isSelect = false;
	}
	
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
	
	/// <summary>
	/// Asks each piece of the side to move whether the current roll gives it a legal move.
	/// </summary>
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
			canMove = ((piece1)piece.GetComponent(typeof(piece1))).CanIMove(game.diceNo, player);
			if (canMove) {
				return true;
			}
		}
		return false;
	}
	
	/// <summary>
	/// Fields still to go before roadEnd, counted on road.
	/// </summary>
	public virtual int GetCPUHouseDist()
	{
		int distance = default(int);
		distance = this.roadEnd - this.road;
		return distance;
	}
	
	/// <summary>
	/// True when the roll lands on an opponent; near home an overshoot is never a capture.
	/// </summary>
	public virtual bool CanCPUEat()
	{
		int target = default(int);
		if (!this.nearHome) {
			target = this.GetTargetField(this.cField, game.diceNo);
			if (game.f[target] != 0 && game.f[target] != game.turn) {
				return true;
			}
		} else {
			target = this.cField + game.diceNo;
			if (target > this.fieldLimit) {
				return false;
			}
			if (game.f[target] != 0 && game.f[target] != game.turn) {
				return true;
			}
		}
		return false;
	}
	
	/// <summary>
	/// True when the landing field is empty or held by an opponent.
	/// </summary>
	public virtual bool CanCPUMove()
	{
		int target = default(int);
		if (!this.nearHome) {
			target = this.GetTargetField(this.cField, game.diceNo);
			if (game.f[target] != game.turn) {
				return true;
			}
		} else {
			target = this.cField + game.diceNo;
			if (target > this.fieldLimit) {
				return false;
			}
			if (game.f[target] != game.turn) {
				return true;
			}
		}
		return false;
	}
	
	/// <summary>
	/// True when the landing field from GetTargetField is one of the first four homeFields.
	/// </summary>
	public virtual bool IsCPUHouse()
	{
		int target = default(int);
		target = this.GetTargetField(this.cField, game.diceNo);
		for (int i = 0; i < 4; i++) {
			if (target == this.homeFields[i]) {
				return true;
			}
		}
		return false;
	}
}

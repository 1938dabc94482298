/*
 * Runs a five-in-a-row game on a 15×15 board held in static fields that other scripts read and
 * write. Red is placed through selection5's clicks. Black comes from arrow keys plus Enter or
 * Space, or, when vsCPU is set, from CPUPlay after a half-second delay. CPUPlay scores each empty
 * cell from pattern matches on its four lines, for both attack and defence. LateUpdate checks for
 * five in a row and fills CurrentMiniGame.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public partial class game5 : MonoBehaviour
{
	/// <summary>
	/// Cursor object. Its position is the cell a keyboard placement uses, and hovering over a board
	/// cell moves it there.
	/// </summary>
	[NonSerialized]
	public static GameObject selectionPiece;

	public int firstToPlay;

	public GameObject trig;

	public GameObject selPrefab;

	public GameObject redPiece;

	public GameObject blackPiece;

	private int positionX;

	private int positionZ;

	/// <summary>
	/// 0 while playing, 1 when red has five, 10 when black has five, 100 on a full-board draw.
	/// </summary>
	[NonSerialized]
	public static int winner;

	public GUISkin mySkin;

	[NonSerialized]
	public static int menu;

	public AudioClip navSound;

	public AudioClip setPiece;

	public Texture2D menuBackground;

	public Texture2D blackLayer;

	public int soundVolume;

	private string p1name;

	private string p2name;

	private int p1Score;

	private int p2Score;

	/// <summary>
	/// Matched as substrings of line strings. patternValue needs a weight at each matching index,
	/// as patternValuePlayer does for evalPatternsPlayer.
	/// </summary>
	public string[] evalPatternsCPU;

	public string[] evalPatternsPlayer;

	public string[] CPUStartMoves;

	public string rs;

	public string bs;

	/// <summary>
	/// Best cell scores CreateMap found for black and for red; CPUPlay compares them, then zeroes
	/// both.
	/// </summary>
	private int mvCPU;

	private int mvPlayer;

	public int[] patternValue;

	public int[] patternValuePlayer;

	[NonSerialized]
	public static int moveCount;

	public Texture2D redNameTag;

	public Texture2D blackNameTag;

	private float CPUDelay;

	[NonSerialized]
	public static int playerTurn = 1;

	[NonSerialized]
	public static int musicVolume = 100;

	[NonSerialized]
	public static bool vsCPU;

	public string pauseText;

	public AudioClip winSound;

	[NonSerialized]
	public static int[,] fields = new int[16, 16];

	public AudioClip loseSound;

	public game5()
	{
		firstToPlay = 1;
		soundVolume = 100;
		pauseText = "Pause";
	}

	public virtual void Awake()
	{
		menu = 1;
		p1name = "Player 1";
		p2name = "Player 2";
		musicVolume = 20;
		winner = 0;
	}

	public virtual void Start()
	{
		int i = -14;
		int k = 0;
		for (; i <= 14; i += 2)
		{
			for (k = -14; k <= 14; k += 2)
			{
				UnityEngine.Object.Instantiate(trig, new Vector3((float)i, 0f, (float)k), Quaternion.identity);
			}
		}
		selectionPiece = (GameObject)UnityEngine.Object.Instantiate(selPrefab, new Vector3((float)i, 0f, (float)k), Quaternion.identity);
		// ResetGame flips firstToPlay from 1 to 10 and gives black the turn. The lines below then
		// set both back to 1, so the first game opens with red.
		ResetGame();
		audio.PlayOneShot(navSound);
		firstToPlay = 1;
		playerTurn = 1;
		menu = 5;
		vsCPU = true;
		p2name = "CPU";
		p1Score = 0;
		p2Score = 0;
		CurrentMiniGame.PlayerPoints = 0;
		CurrentMiniGame.OpponentPoints = 0;
	}

	public virtual void Update()
	{
		bool flag = true;
		// Comparing timeScale to exactly 1 means any other time scale freezes input and the CPU.
		if (!((double)Time.timeScale != 1.0))
		{
			// Keyboard placement for black in two-player mode only. Each arrow moves the cursor
			// one cell (2 units) and stops at the ±14 edge.
			if (playerTurn == 10 && menu != 6 && winner == 0 && !vsCPU)
			{
				if (Input.GetKeyUp(KeyCode.UpArrow))
				{
					positionX = (int)selectionPiece.transform.position.x;
					positionZ = (int)selectionPiece.transform.position.z;
					if (positionZ < 14)
					{
						positionZ += 2;
						selectionPiece.transform.position = new Vector3((float)positionX, 0f, (float)positionZ);
					}
				}
				if (Input.GetKeyUp(KeyCode.DownArrow))
				{
					positionX = (int)selectionPiece.transform.position.x;
					positionZ = (int)selectionPiece.transform.position.z;
					if (positionZ > -14)
					{
						positionZ -= 2;
						selectionPiece.transform.position = new Vector3((float)positionX, 0f, (float)positionZ);
					}
				}
				if (Input.GetKeyUp(KeyCode.LeftArrow))
				{
					positionX = (int)selectionPiece.transform.position.x;
					positionZ = (int)selectionPiece.transform.position.z;
					if (positionX > -14)
					{
						positionX -= 2;
						selectionPiece.transform.position = new Vector3((float)positionX, 0f, (float)positionZ);
					}
				}
				if (Input.GetKeyUp(KeyCode.RightArrow))
				{
					positionX = (int)selectionPiece.transform.position.x;
					positionZ = (int)selectionPiece.transform.position.z;
					if (positionX < 14)
					{
						positionX += 2;
						selectionPiece.transform.position = new Vector3((float)positionX, 0f, (float)positionZ);
					}
				}
				if ((Input.GetKeyUp(KeyCode.Return) && menu == 5) || (Input.GetKeyUp(KeyCode.Space) && menu == 5))
				{
					positionX = (int)(selectionPiece.transform.position.x / 2f + 8f);
					positionZ = (int)(selectionPiece.transform.position.z / 2f + 8f);
					if (fields[positionX, positionZ] == 0)
					{
						audio.PlayOneShot(setPiece);
						moveCount++;
						CurrentMiniGame.OpponentPoints++;
						UnityEngine.Object.Instantiate(blackPiece, new Vector3(selectionPiece.transform.position.x, 0f, selectionPiece.transform.position.z), Quaternion.identity);
						fields[positionX, positionZ] = 10;
						playerTurn = 1;
					}
				}
			}
			// CPUDelay grows by frame time until it reaches 0.5 s. It then resets and CPUPlay
			// makes one move, so black answers about half a second after red.
			if (playerTurn == 10 && menu != 6 && winner == 0 && vsCPU == flag)
			{
				if (CPUDelay >= 0.5f)
				{
					CPUDelay = 0f;
					CPUPlay();
				}
				else
				{
					CPUDelay += 1f * Time.deltaTime;
				}
			}
			if (Input.GetKey(KeyCode.Escape) && menu == 5)
			{
				menu = 6;
			}
		}
	}

	public virtual void LateUpdate()
	{
		CheckWinner();
	}

	public virtual void CheckWinner()
	{
		// A decided game returns at once, so scores, sounds and CurrentMiniGame are written only
		// once per game.
		if (winner != 0)
		{
			return;
		}
		if (winner == 0)
		{
			winner = CheckUp();
		}
		if (winner == 0)
		{
			winner = CheckRight();
		}
		if (winner == 0)
		{
			winner = CheckDiaUp();
		}
		if (winner == 0)
		{
			winner = CheckDiaDown();
		}
		// A red win is graded by moveCount: 10 or less gives three stars, 11 to 20 gives two, more
		// gives one.
		if (winner == 1)
		{
			p1Score++;
			if (moveCount <= 10)
			{
				CurrentMiniGame.Score = MiniGameScoreHandler.ThreeStarScore;
			}
			else
			{
				if (moveCount <= 20)
				{
					CurrentMiniGame.Score = MiniGameScoreHandler.TwoStarScore;
				}
				else
				{
					CurrentMiniGame.Score = MiniGameScoreHandler.OneStarScore;
				}
			}
			CurrentMiniGame.Won = true;
			CurrentMiniGame.Finished = true;
			audio.Stop();
			audio.PlayOneShot(winSound);
		}
		if (winner == 10)
		{
			p2Score++;
			CurrentMiniGame.Score = 0;
			CurrentMiniGame.Won = false;
			CurrentMiniGame.Finished = true;
			audio.Stop();
			audio.PlayOneShot(loseSound);
		}
		// Declares a draw when all 225 cells of the board are filled.
		if (winner == 0 && moveCount == 225)
		{
			winner = 100;
			CurrentMiniGame.Score = 0;
			CurrentMiniGame.Won = false;
			CurrentMiniGame.Finished = true;
		}
	}

	/// <summary>
	/// Sums each run of five cells along the second index. With cells worth 0, 1 or 10, a sum of 5
	/// can only be five reds and 50 only five blacks, so one addition tells both a win and its
	/// colour.
	/// </summary>
	public virtual int CheckUp()
	{
		int num = 0;
		for (int i = 1; i <= 15; i++)
		{
			for (int j = 1; j <= 11; j++)
			{
				num = 0;
				for (int k = 0; k <= 4; k++)
				{
					num += fields[i, j + k];
				}
				if (num == 5)
				{
					return 1;
				}
				if (num == 50)
				{
					return 10;
				}
			}
		}
		return 0;
	}

	/// <summary>
	/// Same sum test on runs where both indices rise together; starts of 1 to 11 keep i + 4 and j +
	/// 4 within 15.
	/// </summary>
	public virtual int CheckDiaUp()
	{
		int num = 0;
		for (int i = 1; i <= 11; i++)
		{
			for (int j = 1; j <= 11; j++)
			{
				num = 0;
				for (int k = 0; k <= 4; k++)
				{
					num += fields[i + k, j + k];
				}
				if (num == 5)
				{
					return 1;
				}
				if (num == 50)
				{
					return 10;
				}
			}
		}
		return 0;
	}

	/// <summary>
	/// Runs where the first index rises and the second falls; j starts at 5 so that j - 4 stays at
	/// least 1.
	/// </summary>
	public virtual int CheckDiaDown()
	{
		int num = 0;
		for (int i = 1; i <= 11; i++)
		{
			for (int j = 5; j <= 15; j++)
			{
				num = 0;
				for (int k = 0; k <= 4; k++)
				{
					num += fields[i + k, j - k];
				}
				if (num == 5)
				{
					return 1;
				}
				if (num == 50)
				{
					return 10;
				}
			}
		}
		return 0;
	}

	/// <summary>
	/// Runs along the first index; starts up to 11 keep i + 4 at most 15.
	/// </summary>
	public virtual int CheckRight()
	{
		int num = 0;
		for (int i = 1; i <= 11; i++)
		{
			for (int j = 1; j <= 15; j++)
			{
				num = 0;
				for (int k = 0; k <= 4; k++)
				{
					num += fields[i + k, j];
				}
				if (num == 5)
				{
					return 1;
				}
				if (num == 50)
				{
					return 10;
				}
			}
		}
		return 0;
	}

	/// <summary>
	/// With moveCount at 0, picks a random opening from CPUStartMoves. Otherwise it finds the best
	/// cell for black and for red. If red's best score is higher, it takes red's cell to block; if
	/// not, it takes black's own cell, so ties go to black.
	/// </summary>
	public virtual void CPUPlay()
	{
		string map = null;
		string map2 = null;
		if (moveCount > 0)
		{
			map = CreateMap(bs);
			map2 = CreateMap(rs);
			if (mvCPU > mvPlayer)
			{
				PlayMove(map);
			}
			else
			{
				if (mvCPU < mvPlayer)
				{
					PlayMove(map2);
				}
				else
				{
					PlayMove(map);
				}
			}
		}
		else
		{
			PlayMove(CPUStartMoves[UnityEngine.Random.Range(0, CPUStartMoves.Length)]);
		}
		CurrentMiniGame.OpponentPoints++;
		mvCPU = 0;
		mvPlayer = 0;
	}

	/// <summary>
	/// Scores each empty cell for side a by summing GetMoveValue over its four line strings with a
	/// placed there. It returns, as notation, a random cell among the best, and the best score
	/// lands in mvCPU or mvPlayer.
	/// </summary>
	public virtual string CreateMap(string a)
	{
		int num = 0;
		string text = null;
		int[,] array3 = new int[16, 16];
		UnityScript.Lang.Array array4 = new UnityScript.Lang.Array();
		int num2 = 0;
		int num3 = 0;
		for (int i = 1; i <= 15; i++)
		{
			for (int j = 1; j <= 15; j++)
			{
				if (fields[i, j] != 0)
				{
					array3[i, j] = -1;
				}
				else
				{
					text = GetH(i, j, a);
					num = GetMoveValue(text, a);
					num2 += num;
					text = GetV(i, j, a);
					num = GetMoveValue(text, a);
					num2 += num;
					text = GetDU(i, j, a);
					num = GetMoveValue(text, a);
					num2 += num;
					text = GetDD(i, j, a);
					num = GetMoveValue(text, a);
					num2 += num;
					array3[i, j] = num2;
				}
				// A strictly higher score restarts the list. mvCPU or mvPlayer changes only here,
				// so it stays 0 if no cell scores above 0.
				if (num2 > num3)
				{
					array4 = new UnityScript.Lang.Array();
					array4.Push(ToNotation(i, j));
					num3 = num2;
					if (a == bs)
					{
						mvCPU = num2;
					}
					else
					{
						mvPlayer = num2;
					}
				}
				else
				{
					// On a tie the cell joins the list. It is preceded by its diagonal neighbour
					// (i + 1, j + 1) when that neighbour is on the board and empty.
					if (num2 == num3)
					{
						if (i + 1 <= 15 && j + 1 <= 15 && fields[i + 1, j + 1] == 0)
						{
							array4.Push(ToNotation(i + 1, j + 1));
						}
						array4.Push(ToNotation(i, j));
					}
				}
				num2 = 0;
			}
		}
		text = (string)array4[UnityEngine.Random.Range(0, array4.length)];
		return text;
	}

	/// <summary>
	/// Adds the weight of every pattern that occurs in s, each counted once however often it
	/// appears. bs uses the CPU tables, rs uses the player tables, and any other player scores 0.
	/// </summary>
	public virtual int GetMoveValue(string s, string player)
	{
		int result = 0;
		string text = player;
		if (text == bs)
		{
			for (int i = 0; i < evalPatternsCPU.Length; i++)
			{
				bool flag = RuntimeServices.op_Member(evalPatternsCPU[i], s);
				if (flag)
				{
					result += patternValue[i];
				}
			}
			return result;
		}
		if (!(text == rs))
		{
			return result;
		}
		for (int j = 0; j < evalPatternsPlayer.Length; j++)
		{
			bool flag = RuntimeServices.op_Member(evalPatternsPlayer[j], s);
			if (flag)
			{
				result += patternValuePlayer[j];
			}
		}
		return result;
	}

	/// <summary>
	/// Reads up to four cells on each side of (x, y) along the first index, clamped to 1..15, and
	/// puts colour at (x, y). For x = 2 the window is 1..6, giving six characters.
	/// </summary>
	public virtual string GetH(int x, int y, string colour)
	{
		string text = null;
		int num = 0;
		int num2 = 0;
		int num3 = 0;
		num = x - 4;
		if (num < 1)
		{
			num = 1;
		}
		num2 = x + 4;
		if (num2 > 15)
		{
			num2 = 15;
		}
		for (int i = num; i <= num2; i++)
		{
			num3 = fields[i, y];
			if (i == x)
			{
				text = text + colour;
				continue;
			}
			int num4 = num3;
			if (num4 == 1)
			{
				text = text + rs;
			}
			else if (num4 == 10)
			{
				text = text + bs;
			}
			else if (num4 == 0)
			{
				text += "-";
			}
		}
		return text;
	}

	public virtual string GetV(int x, int y, string colour)
	{
		string text = null;
		int num = 0;
		int num2 = 0;
		int num3 = 0;
		num = y - 4;
		if (num < 1)
		{
			num = 1;
		}
		num2 = y + 4;
		if (num2 > 15)
		{
			num2 = 15;
		}
		for (int i = num; i <= num2; i++)
		{
			num3 = fields[x, i];
			if (i == y)
			{
				text = text + colour;
				continue;
			}
			int num4 = num3;
			if (num4 == 1)
			{
				text = text + rs;
			}
			else if (num4 == 10)
			{
				text = text + bs;
			}
			else if (num4 == 0)
			{
				text += "-";
			}
		}
		return text;
	}

	/// <summary>
	/// Builds the string on the diagonal where both indices rise, with at most four cells each way.
	/// The nearer board edge limits each direction, so the three branches decide which of x and y
	/// sets each limit.
	/// </summary>
	public virtual string GetDU(int x, int y, string colour)
	{
		string text = null;
		int num = 0;
		int num2 = 0;
		int num3 = 0;
		int num4 = 0;
		int num5 = 0;
		int num6 = 0;
		// When x > y, x is nearer 15 and y nearer 1. For (10, 3): up is 15 - 10 = 5, capped to 4;
		// down is 3 - 1 = 2. That gives 7 cells from (8, 1) to (14, 7).
		if (x > y)
		{
			num4 = 15 - x;
			num5 = y - 1;
			if (num4 > 4)
			{
				num4 = 4;
			}
			if (num5 > 4)
			{
				num5 = 4;
			}
			num2 = num4 + num5;
			for (num6 = 0; num6 <= num2; num6++)
			{
				num3 = fields[x - num5 + num6, y - num5 + num6];
				if (x == x - num5 + num6 && y == y - num5 + num6)
				{
					text = text + colour;
					continue;
				}
				int num8 = num3;
				if (num8 == 1)
				{
					text = text + rs;
				}
				else if (num8 == 10)
				{
					text = text + bs;
				}
				else if (num8 == 0)
				{
					text += "-";
				}
			}
		}
		else
		{
			if (y > x)
			{
				num4 = x - 1;
				num5 = 15 - y;
				if (num4 > 4)
				{
					num4 = 4;
				}
				if (num5 > 4)
				{
					num5 = 4;
				}
				num2 = num4 + num5;
				for (num6 = 0; num6 <= num2; num6++)
				{
					num3 = fields[x - num4 + num6, y - num4 + num6];
					if (x == x - num4 + num6 && y == y - num4 + num6)
					{
						text = text + colour;
						continue;
					}
					int num9 = num3;
					if (num9 == 1)
					{
						text = text + rs;
					}
					else if (num9 == 10)
					{
						text = text + bs;
					}
					else if (num9 == 0)
					{
						text += "-";
					}
				}
			}
			else
			{
				if (x == y)
				{
					num = x - 4;
					if (num < 1)
					{
						num = 1;
					}
					num2 = x + 4;
					if (num2 > 15)
					{
						num2 = 15;
					}
					for (num6 = num; num6 <= num2; num6++)
					{
						num3 = fields[num6, num6];
						if (num6 == x)
						{
							text = text + colour;
							continue;
						}
						int num10 = num3;
						if (num10 == 1)
						{
							text = text + rs;
						}
						else if (num10 == 10)
						{
							text = text + bs;
						}
						else if (num10 == 0)
						{
							text += "-";
						}
					}
				}
			}
		}
		return text;
	}

	/// <summary>
	/// Builds the anti-diagonal string, with the first index rising while the second falls. num8
	/// steps back are limited by x - 1 and 15 - y, and num10 steps forward by 15 - x and y - 1,
	/// each at most 4. For (3, 14): num8 = 1 and num10 = 4, giving six cells from (2, 15) to (7,
	/// 10).
	/// </summary>
	public virtual string GetDD(int x, int y, string colour)
	{
		string text = null;
		int num2 = 0;
		int num3 = 0;
		int num4 = 0;
		int num5 = 0;
		int num6 = 0;
		int num7 = 0;
		int num8 = 0;
		int num10 = 0;
		num4 = x - 1;
		if (num4 > 4)
		{
			num4 = 4;
		}
		num5 = 15 - y;
		if (num5 > 4)
		{
			num5 = 4;
		}
		num6 = 15 - x;
		if (num6 > 4)
		{
			num6 = 4;
		}
		num7 = y - 1;
		if (num7 > 4)
		{
			num7 = 4;
		}
		if (num4 > num5)
		{
			num8 = num5;
		}
		else
		{
			if (num4 < num5)
			{
				num8 = num4;
			}
			else
			{
				num8 = num4;
			}
		}
		if (num6 > num7)
		{
			num10 = num7;
		}
		else
		{
			if (num6 < num7)
			{
				num10 = num6;
			}
			else
			{
				num10 = num7;
			}
		}
		num2 = num8 + num10;
		for (int i = 0; i <= num2; i++)
		{
			num3 = fields[x - num8 + i, y + num8 - i];
			if (x == x - num8 + i && y == y + num8 - i)
			{
				text = text + colour;
				continue;
			}
			int num9 = num3;
			if (num9 == 1)
			{
				text = text + rs;
			}
			else if (num9 == 10)
			{
				text = text + bs;
			}
			else if (num9 == 0)
			{
				text += "-";
			}
		}
		return text;
	}

	/// <summary>
	/// Writes a cell as a column letter a..o for x 1..15 followed by y, so (8, 12) becomes "h12";
	/// an x outside 1..15 yields only the number.
	/// </summary>
	public virtual string ToNotation(int x, int y)
	{
		string text = "";
		int num = x;
		if (num <= 7)
		{
			switch (num)
			{
			case 1:
				text = "a";
				break;
			case 2:
				text = "b";
				break;
			case 3:
				text = "c";
				break;
			case 4:
				text = "d";
				break;
			case 5:
				text = "e";
				break;
			case 6:
				text = "f";
				break;
			case 7:
				text = "g";
				break;
			}
		}
		else
		{
			if (num <= 10)
			{
				switch (num)
				{
				case 8:
					text = "h";
					break;
				case 9:
					text = "i";
					break;
				case 10:
					text = "j";
					break;
				}
			}
			else
			{
				if (num <= 12)
				{
					switch (num)
					{
					case 11:
						text = "k";
						break;
					case 12:
						text = "l";
						break;
					}
				}
				else
				{
					if (num <= 14)
					{
						switch (num)
						{
						case 13:
							text = "m";
							break;
						case 14:
							text = "n";
							break;
						}
					}
					else
					{
						if (num == 15)
						{
							text = "o";
						}
					}
				}
			}
		}
		text = text + y;
		return text;
	}

	/// <summary>
	/// Destroys every object tagged "p" and empties cells 1..15. It then hands the first move to
	/// the side that did not start last time.
	/// </summary>
	public virtual void ResetGame()
	{
		GameObject gameObject = null;
		GameObject[] array2 = GameObject.FindGameObjectsWithTag("p");
		GameObject[] array3 = array2;
		for (int i = 0; i < array3.Length; i++)
		{
			gameObject = (GameObject)array3[i];
			UnityEngine.Object.Destroy(gameObject);
		}
		for (int j = 1; j <= 15; j++)
		{
			for (int k = 1; k <= 15; k++)
			{
				fields[j, k] = 0;
			}
		}
		moveCount = 0;
		menu = 5;
		if (firstToPlay == 1)
		{
			firstToPlay = 10;
			playerTurn = 10;
		}
		else
		{
			firstToPlay = 1;
			playerTurn = 1;
		}
		winner = 0;
	}

	public virtual void OnGUI()
	{
	}

	public virtual void Main()
	{
	}
}

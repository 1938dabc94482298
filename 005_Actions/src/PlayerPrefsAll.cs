/*
 * Keeps the player's profile as named integer, float and string entries in ProfilePrefs: the
 * chosen character, last position and Y rotation, last map, money, XP and counts of four
 * exploration tools. Every write method sets its entry and then calls ProfilePrefs.Save. Money, XP
 * and tool counts all go through SaveItemsInPrefs and ReadItemsInPrefs. BuyTool combines GetPrice
 * with those two to move value from money into a tool count.
 */
using UnityEngine;

public static class PlayerPrefsAll
{

		public const string BoyPlayerName = "player&camera&Jumper";
		public const string GirlPlayerName = "player&camera&Jumper_girl";
		public const string CurrentPlayerKeyName = "CurrentPlayerName" ;
	
		public const string PlayerPosX = "PosX";
		public const string PlayerPosY = "PosY";
		public const string PlayerPosZ = "PosZ";
		public const string PlayerRotY = "RotY";

		public const string PlayerMoney = "PlayerMoney";
		public const string XP = "XP" ;
		private static int CurrentPlayerIndex;

		public static string[] PlayerNames =
		{
		BoyPlayerName,
		GirlPlayerName
		};

		public static string HeadCoverIndex = "HeadCoverIndex";
		public static string DressIndex = "DressIndex";


		//map starting points
		public static Vector3 Map1StartPosition;
		public static Vector3 Map1StartRotation;
		
		public static Vector3 Map2StartPosition;
		public static Vector3 Map2StartRotation;

		public static Vector3 Map3StartPosition;
		public static Vector3 Map3StartRotation;

		//player collections
		public static string Keys = "keys";
		public static string Flags = "flags";
		public static string FootPrints = "footPrints";
		public static string Tickets = "tickets";
		
		public static string LastMap = "LastMap";

		//values of prices to offset from money
		public static int KeyPrice = 100;
		public static int FlagPrice = 200;
		public static int FootPrintPrice = 300;
		public static int TicketPrice = 400;

		public static int TeleportPrice = 1 ;
		public static int MapChangePrice = 1 ;

		public static string[] ExplorationTools =
		{
				Keys ,
				Flags ,
				FootPrints,
				Tickets
		};
	
		public static string CurrentPlayerName
		{
				get
				{
					return ReadCurrentPlayerName ();	
				}
		}


		/// <summary>
		/// The index is stored even when it is out of range, but the name entry is written only for
		/// 0 or 1, the length of PlayerNames. For 2 nothing is written, yet Save still runs.
		/// </summary>
		public static void SetCurrentPlayerName(int index)
		{
				CurrentPlayerIndex = index;
				if(index>= 0 && index < PlayerNames.Length) //safety check
				{
						ProfilePrefs.SetString(CurrentPlayerKeyName , PlayerNames[index]);
				}
				ProfilePrefs.Save();
		}

		public static void SetCurrentPlayerPrefab(string name)
		{
				ProfilePrefs.SetString(CurrentPlayerKeyName , name);
				ProfilePrefs.Save();
		}

	public static string ReadCurrentPlayerName()
		{
				return ProfilePrefs.GetString(CurrentPlayerKeyName , string.Empty);	
		}
		
		public static Vector3 ReadLastPlayerPosition()
		{

			// Each axis is read under its own key, the same three keys SavePlayerPositionAt
			// writes.
			Vector3 pos = new Vector3(ProfilePrefs.GetFloat(PlayerPosX),ProfilePrefs.GetFloat(PlayerPosY),ProfilePrefs.GetFloat(PlayerPosZ));

				return pos;
		}
		public static float ReadLastPlayerRotation()
		{
				float rot = ProfilePrefs.GetFloat(PlayerRotY);
				return rot ;
		}

		public static void SavePlayerPositionAt(Vector3 pos , Vector3 rot)
		{
				ProfilePrefs.SetFloat(PlayerPosX , pos.x);
				ProfilePrefs.SetFloat(PlayerPosY , pos.y);
				ProfilePrefs.SetFloat(PlayerPosZ , pos.z);

				// Only the Y component of the rotation is kept, and ReadLastPlayerRotation returns
				// this single float.
				ProfilePrefs.SetFloat(PlayerRotY , rot.y);
				ProfilePrefs.Save();
		}

		public static void SaveLastMap(string LastMapName)
		{
				ProfilePrefs.SetString(LastMap , LastMapName);
				ProfilePrefs.Save();
		}
		public static string ReadLastMap()
		{
			return ProfilePrefs.GetString(LastMap);
		}

		public static void CollectMoney(int val)
		{
				int money = ReadItemsInPrefs(PlayerMoney) ;
				SaveItemsInPrefs(PlayerMoney , val + money);
		}
		
		/// <summary>
		/// There is no lower bound: with 50 stored, spending 80 stores -30.
		/// </summary>
		public static void SpendMoney(int val)
		{
				int money = ReadItemsInPrefs(PlayerMoney) ;
				SaveItemsInPrefs(PlayerMoney , money  - val);
		}
		public static void CollectXP(int val)
		{
				SaveItemsInPrefs(XP , (ReadItemsInPrefs(XP) + val));
		}

		public static void CollectTool(string tool , int count)
		{
				int temp = ReadItemsInPrefs(tool);
				// The limit is tested on the count before adding. So 9 plus 5 stores 14, while a
				// stored 10 or more makes the call do nothing.
				if(temp >= 10)//check if full
				{
						return;

				}else
				{
						SaveItemsInPrefs(tool , temp + count);
				}
		}

		/// <summary>
		/// Matching is by string value against the current Keys, Flags, FootPrints and Tickets
		/// fields, and any other string gives a price of 0.
		/// </summary>
		public static int GetPrice(string item)
		{
				int price = 0 ;
				if(item == Keys)
				{
						price = KeyPrice ;
				}else if (item == Flags)
				{
						price = FlagPrice;
				}else if(item == FootPrints)
				{
						price = FootPrintPrice;
				}else if(item == Tickets)
				{
						price = TicketPrice;
				}

				return price ;
		}

		public static bool BuyTool(string tool)
		{
				int money = ReadItemsInPrefs(PlayerMoney) ;
				int price = GetPrice(tool);

				int temp = money - price ;
				// The balance must stay above zero. With 300 money, a 300 foot print leaves 0, so
				// nothing is saved and false is returned. With 301 the purchase succeeds, leaving
				// 1 and adding one to the tool count, with no check of CollectTool's ten-item
				// limit.
				if(temp > 0)
				{
						SaveItemsInPrefs(PlayerMoney , temp);
						SaveItemsInPrefs(tool , ReadItemsInPrefs(tool) + 1);
						return true ;
				}else
				{
						return false ;
				}
		}

		public static void SaveItemsInPrefs(string PrefsKey , int Value)
		{
				ProfilePrefs.SetInt(PrefsKey, Value);
				ProfilePrefs.Save();
		}
		/// <summary>
		/// A key with no stored value reads as 0, so money, XP and tool counts start from zero.
		/// </summary>
		public static int ReadItemsInPrefs(string PrefsKey)
		{
				return ProfilePrefs.GetInt(PrefsKey , 0) ;
		}

}

/*
 * Keeps static registries of reward sources and turns their events into rewards.
 * OpenCurrentTreasureChest, FindBuriedTreasure and DigUpCurrentBuriedTreasure act on the current
 * chest or treasure that those objects set. The open, dig-up and free-bonus paths go through
 * GenerateRewards, which pays money, may grant tools and a treasure piece, and returns name:count
 * lines that ShowTreasureCollectedItems parses. Reset replaces the nine lists with empty ones.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public static class RewardGeneratorsManager {
	
	public static TreasureChest[] TreasureChestsAll;
	public static FreeBonus[] FreeBonusesAll;
	public static BuriedTreasure[] BuriedTreasuresAll;

	public static TreasureChest CurrentTreasureChest; 
	/// <summary>
	/// Set by BuriedTreasure when the player enters its trigger, or by FindBuriedTreasure; cleared
	/// after digging up or when the player leaves.
	/// </summary>
	public static BuriedTreasure CurrentBurriedTreasure;	

	/// <summary>
	/// Base delay in seconds for the first activation and the respawn of treasures and free
	/// bonuses.
	/// </summary>
	public static float RespawnTime = 1f;
	
	
	
	public enum Tools { Keys, Flags, FootPrints, Tickets }
	
	public static List<TreasureChest> ActiveTreasureChests = new List<TreasureChest>();
	public static List<FreeBonus> ActiveFreeBonuses = new List<FreeBonus>();
	public static List<BuriedTreasure> ActiveBuriedTreasures = new List<BuriedTreasure>();

    public static List<TreasureChest> InactiveTreasureChests = new List<TreasureChest>();
    public static List<FreeBonus> InactiveFreeBonuses = new List<FreeBonus>();
    public static List<BuriedTreasure> InactiveBuriedTreasures = new List<BuriedTreasure>();

    public static List<TreasureChest> TreasureChests = new List<TreasureChest>();
    public static List<FreeBonus> FreeBonuses = new List<FreeBonus>();
    public static List<BuriedTreasure> BuriedTreasures = new List<BuriedTreasure>();

	public static void ActivateRandomSet()
	{
		//Pick Random ones to activate
		int[] TreasureChestsActiveIndices = PickRandomIndices(TreasureChestsAll.Length,TreasureChestsAll.Length/2);
	}
	
	/// <summary>
	/// Picks Count distinct indices from 0 to Range-1 by drawing from a shrinking pool; for example
	/// Range 4 and Count 2 could give {2, 0}. Count must not exceed Range.
	/// </summary>
	private static int[] PickRandomIndices(int Range , int Count){

		List<int> numbers= new List<int>();
		for (int i = 0; i < Range; i++) {
			numbers.Add(i);
		}
		
		List<int> indices = new List<int>();
		for (int i=0;i<Count;i++) {			
			int index = UnityEngine.Random.Range(0,numbers.Count);
			indices.Add(numbers[index]);
			numbers.RemoveAt(index);
		}

		return indices.ToArray();
	}

	#region Reward Event Handling
	
	public static string OpenCurrentTreasureChest()
	{
		bool oops = false;
		string RewardsMessage = "";

        // Only an active chest is opened, and only then is a key used and the chest controls
        // hidden.
        if (CurrentTreasureChest && CurrentTreasureChest.Active)
        {
            CurrentTreasureChest.Open();
            RewardsMessage = GenerateRewards(CurrentTreasureChest.Value);

            CurrentTreasureChest.ShowTreasureCollectedItems(RewardsMessage);

            CurrentTreasureChest = null;
            GUI_Manager.SetTreasureChestControls(false);
            PlayerInventory.UseKey();
        }

        return RewardsMessage;
	}
	
	public static string FindBuriedTreasure()
	{
	    string RewardsMessage = "";
      
        // Removing the chosen treasure keeps it from being picked again until its WaitAndActivate
        // re-adds it.
        int index = UnityEngine.Random.Range(0, ActiveBuriedTreasures.Count);
        CurrentBurriedTreasure = ActiveBuriedTreasures[index];
        ActiveBuriedTreasures.Remove(CurrentBurriedTreasure);
        CurrentBurriedTreasure.FindThis();

        PlayerInventory.UseFlag(1);

        return RewardsMessage;
	}

	public static string DigUpCurrentBuriedTreasure()
	{
		string RewardsMessage = "";
		
		if(CurrentBurriedTreasure)
		{
			CurrentBurriedTreasure.DigUpThis();
			RewardsMessage += GenerateRewards(CurrentBurriedTreasure.Value);
            // The message is both returned and passed to the treasure for its item display before
            // the selection is cleared.
            CurrentBurriedTreasure.ShowTreasureCollectedItems(RewardsMessage);
            CurrentBurriedTreasure = null;
			GUI_Manager.SetBuriedTreasureControls(false);
		}
		
		return RewardsMessage;
	}

	public static void CollectFreeBonus(int Value)
	{
		GenerateRewards(Value);
	}

    public static string GenerateRewards(int level)
    {
        int chanceLevel3 = 20;
        int chanceLevel2 = 50;

        // The level used comes from a roll of 0 to 99: below 20 gives 3, 20 to 49 gives 2, and
        // anything else gives 1. Level 2 adds tool rewards, and level 3 also adds a treasure
        // piece.
        int chance = UnityEngine.Random.Range(0, 100);

        if (chance < chanceLevel3)
        {
            level = 3;
        }
        else if (chance < chanceLevel2)
        {
            level = 2;
        }
        else
        {
            level = 1;
        }

        string RewardsMessage = "";
        RewardsMessage += GenerateCashReward(level);
        if (level > 1)
        {
            RewardsMessage += GenerateToolRewards();
            if (level > 2)
            {
                string reward = GenerateTreasureReward(100);
                // Each part is a name:count line: "Money:" with the amount, then one line per tool
                // granted, then the piece name with ":1".
                RewardsMessage += "\n" + reward + ":1";
            }
        }

        return RewardsMessage;
    }
	
	private static string GenerateCashReward(int level)
	{
		// Random.Range with ints excludes the upper bound, so the base is 5 to 9; at level 2 the
		// payout is 10 to 18.
		int Reward = UnityEngine.Random.Range(5,10) * level;
		PlayerPrefsAll.CollectMoney(Reward);
		EventUploader.logEvent("CashReward-" + Reward.ToString(),false);
		
		Dictionary<string,string> parms = new  Dictionary<string, string>();
		parms.Add("Cash",Reward.ToString());
		EventUploader.FlurryLogEventWithParameter("CashReward",parms);
		return "Money:" + Reward.ToString();
		
	}
	
	private static string GenerateToolRewards()
	{
		string Message = "";
		
		foreach (string type in PlayerPrefsAll.ExplorationTools) {
			
			
			// Each tool type with fewer than 10 in stock has an even chance of one more, so one
			// roll can grant several tools.
			if(PlayerPrefsAll.ReadItemsInPrefs(type) < 10){
				if(UnityEngine.Random.value > 0.5f){
					Message = Message + "\n" + type + ":" + 1;
					
					PlayerPrefsAll.CollectTool(type,1);
					EventUploader.logEvent("ToolReward-"+type+"="+1,false);
					
					Dictionary<string,string> parms = new  Dictionary<string, string>();
					parms.Add(type,"1");
					EventUploader.FlurryLogEventWithParameter("ToolReward",parms);
				}
			}
			
			
		}
		
		return Message;
	}
	
	private static string GenerateTreasureReward(float possibility)
	{
        return TreasureManager.CollectRandomPiece();
	}
	#endregion
	
	public static void Reset()
	{
        ActiveTreasureChests = new List<TreasureChest>();
        ActiveFreeBonuses = new List<FreeBonus>();
        ActiveBuriedTreasures = new List<BuriedTreasure>();

        InactiveTreasureChests = new List<TreasureChest>();
        InactiveFreeBonuses = new List<FreeBonus>();
        InactiveBuriedTreasures = new List<BuriedTreasure>();

        TreasureChests = new List<TreasureChest>();
        FreeBonuses = new List<FreeBonus>();
        BuriedTreasures = new List<BuriedTreasure>();
	}
}

/*
 * Grants level rewards in tiers. Every level adds cash, levels above 1 may add one of each tool,
 * and levels above 2 may also collect a treasure piece.
 */
using UnityEngine;

public static class RewardGenerator 
{
	public enum Tools {Keys, Flags, FootPrints, Tickets};
    public static string[] ToolRewards = new string[]{"keys", "flags", "footPrints", "tickets"};
	
	public static void GenerateRewards(int level)
	{
		GenerateCashReward(level);
		
		if (level > 1)
		{
			GenerateToolRewards();
			
			if (level > 2)
			{
				GenerateTreasureReward(0.2f);
			}
		}
	}
	
	static void GenerateCashReward(int level)
	{
		int playerMoney = ProfilePrefs.GetInt("PlayerMoney", 0);
		// The integer Random.Range leaves out the max, so level 3 adds 15 to 27.
		playerMoney += Random.Range(5, 10) * level;
		ProfilePrefs.SetInt("PlayerMoney", playerMoney);
	}
	
	static void GenerateToolRewards()
	{
        foreach (string tool in ToolRewards)
        {
            int count = ProfilePrefs.GetInt(tool);
            if (count < 10)
            {
                // Each tool with fewer than 10 gains one, with about an 80% chance.
                if (UnityEngine.Random.value > 0.2f)
                {
                    PlayerPrefsAll.SaveItemsInPrefs(tool, count + 1);
                }
            }
        }
	}
	
	static void GenerateTreasureReward(float possibility)
	{
		// Returns unless the roll is at least 1 - possibility, so 0.2 goes on about one time in
		// five.
		if (new System.Random().NextDouble() < (1 - possibility))
		{
			return;
		}
		TreasureManager.CollectRandomPiece();
	}
}

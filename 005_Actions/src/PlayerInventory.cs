/*
 * Static tool counts for keys, flags, footprints and tickets, saved through PlayerPrefsAll. Each
 * Use or Collect method reads the saved count, changes it and writes it back, so the saved value,
 * not the static field, is what counts. The Use methods first report their button to QuestManager
 * and never go below zero. Reset only sets the in-memory fields to 1 and saves nothing.
 */
using UnityEngine;

public static class PlayerInventory 
{
	public static int Keys;
	public static int Flags;
	public static int FootPrints;
	public static int Tickets;
	
	public static void Reset()
	{
		int initialCount = 1;
		Keys = initialCount;
		Flags = initialCount;
		FootPrints = initialCount;
		Tickets = initialCount;
	}
	
	public static int CurrentKeyCount()
	{
		return PlayerPrefsAll.ReadItemsInPrefs(PlayerPrefsAll.Keys);
	}
	
	public static void UseKey()
	{
		QuestManager.ButtonClicked("KeyButton");
		Keys = PlayerPrefsAll.ReadItemsInPrefs(PlayerPrefsAll.Keys);
		
		// Clamps at zero: with 0 keys saved, using one saves 0, not -1.
		Keys = Mathf.Max(0, Keys - 1);
		
		PlayerPrefsAll.SaveItemsInPrefs(PlayerPrefsAll.Keys, Keys);
		
		Debug.Log("Keys " + Keys);
	}
	
	public static void CollectKeys(int count)
	{
		Keys = PlayerPrefsAll.ReadItemsInPrefs(PlayerPrefsAll.Keys);
		// There is no clamp here, so a negative count lowers the saved total and can make it
		// negative.
		Keys += count;
		PlayerPrefsAll.SaveItemsInPrefs(PlayerPrefsAll.Keys, Keys);
	}
	
	public static int CurrentFlagCount()
	{
		return PlayerPrefsAll.ReadItemsInPrefs(PlayerPrefsAll.Flags);
	}
	
	public static void UseFlag()
	{
		QuestManager.ButtonClicked("FlagButton");
		Flags = PlayerPrefsAll.ReadItemsInPrefs(PlayerPrefsAll.Flags);
		
		Flags = Mathf.Max(0, Flags - 1);
		
		PlayerPrefsAll.SaveItemsInPrefs(PlayerPrefsAll.Flags, Flags);
	}
	
	/// <summary>
	/// This overload takes away count at once and clamps: 3 saved minus 5 saves 0. Unlike
	/// UseFlag(), it leaves the Flags field as it was.
	/// </summary>
	public static void UseFlag(int count)
	{
		QuestManager.ButtonClicked("FlagButton");
		int num = PlayerPrefsAll.ReadItemsInPrefs(PlayerPrefsAll.Flags) - count;
		num = Mathf.Max(num, 0);
		PlayerPrefsAll.SaveItemsInPrefs(PlayerPrefsAll.Flags, num);
	}
	
	public static void CollectFlags(int count)
	{
		Flags = PlayerPrefsAll.ReadItemsInPrefs(PlayerPrefsAll.Flags);
		Flags += count;
		PlayerPrefsAll.SaveItemsInPrefs(PlayerPrefsAll.Flags, Flags);
	}
	
	public static void UseTicket(int count)
	{
		QuestManager.ButtonClicked("TicketsButton");
		int num = PlayerPrefsAll.ReadItemsInPrefs(PlayerPrefsAll.Tickets) - count;
		num = Mathf.Max(num, 0);
		PlayerPrefsAll.SaveItemsInPrefs(PlayerPrefsAll.Tickets, num);
	}
}

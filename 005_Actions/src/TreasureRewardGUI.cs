/*
 * Reward popup. Setup reads lines of name:value text, adds one icon-and-label row per pair to the
 * table, shows the panel after 2 seconds and hides it after rewardStayTime. Hide clears the rows
 * and turns the panel off, and the panel starts hidden.
 */
using UnityEngine;

public class TreasureRewardGUI : MonoBehaviour {

	public GameObject TreasureRewardPrefab;
	public UITable RewardTable;
	public UIDraggableCamera viewCamera;
	public float rewardStayTime = 8f;

	// Use this for initialization
	void Start () 
	{
		Hide();
	}
	
	void removeAll()
	{
		foreach(Transform child in RewardTable.transform) 
		{
			Destroy(child.gameObject);
		}
	}
	
	public void Setup(string items)
	{
		//spawn the reward panel as a child of the reward table
		if (string.IsNullOrEmpty(items)) return;
		
		// Old rows are cleared before reading, so a second Setup replaces the rows rather than
		// adding to them.
		removeAll();
		
		string[] eachItem = items.Split(new char[] {'\n'});
		foreach(string item in eachItem)
		{
			string[] itemAndValue = item.Split(new char[] {':'});
			// Lines without exactly one colon, such as a trailing blank line, are skipped.
			if(itemAndValue.Length == 2)
			{
				string key = itemAndValue[0];
				string value = itemAndValue[1];
				Add(key, value);
			}
		}
		
		Invoke("Show", 2f);
	}
	
	void Add(string item, string val)
	{
		// The first match wins, in the order money, tickets, footprints, key, flag, treasure; for
		// example "keys" becomes tc_key. A name that matches none is used as the sprite name
		// unchanged.
		if (item.ToLower().Contains("money"))
		{
			item = "tc_money";
		}
		else if (item.ToLower().Contains("tickets"))
		{
			item = "tc_ticket";
		}
		else if (item.ToLower().Contains("footprints"))
		{
			item = "tc_footprint";
		}
		else if (item.ToLower().Contains("key"))
		{
			item = "tc_key";
		}
		else if (item.ToLower().Contains("flag"))
		{
			item = "tc_flag";
		}
		else if (item.ToLower().Contains("treasure"))
		{
			item = "tc_treasure";
		}
		
		GameObject reward = (GameObject)Instantiate(TreasureRewardPrefab);
		
		utiles.findChildByName(reward, "Icon").GetComponent<UISprite>().spriteName = item;
		utiles.findChildByName(reward, "Label").GetComponent<UILabel>().text = val;
		
		reward.transform.parent = RewardTable.transform;
		reward.transform.localPosition = Vector3.zero;
		// Setting the parent keeps the world scale, so the local scale is set back to the
		// prefab's.
		reward.transform.localScale = new Vector3(TreasureRewardPrefab.transform.localScale.x, TreasureRewardPrefab.transform.localScale.y, TreasureRewardPrefab.transform.localScale.z);
		RewardTable.Reposition();
	}
	
	void Show()
	{
		gameObject.SetActiveRecursively(true);
		RewardTable.Reposition();
		// Each Show schedules its own Hide after rewardStayTime seconds.
		Invoke("Hide", rewardStayTime);
	}
	
	public void Hide()
	{
		removeAll();
		gameObject.SetActiveRecursively(false);
		
		
	}
}

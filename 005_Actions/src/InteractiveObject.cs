/*
 * Sets up an explorable object each time it is enabled. Its Type picks the tool needed to explore
 * it, and it rolls a random cash amount and a treasure flag. Update logs true or false every
 * frame, true about one time in ten, and trigger entry returns early while Active is false.
 */
using UnityEngine;

public class InteractiveObject : MonoBehaviour {

	enum ExplorationTools{Key, Flag, Ticket, FootPrint};
	
	public enum Types{Box, Door, Underground, Ship};
	public Types Type;
	ExplorationTools tool;
	
	public string ________________;
	public bool Active;
	
	string[] ToolRewards;
	int CashReward;
	bool TreasureReward;
	
	void OnEnable () 
	{
		// ToolRewards is filled before SetRewards runs because SetRewards loops over it.
		ToolRewards = new[] {"Key", "Flag", "Ticket", "FootPrint"};
		Active = false;
		SetConditions();
		SetRewards();
	}
	
	void SetConditions()
	{
		if (Type == Types.Box)
		{
			tool = ExplorationTools.Key;
		}
		else if(Type == Types.Door || Type == Types.Underground)
		{
			tool = ExplorationTools.Flag;
		}
		else if(Type == Types.Ship)
		{
			tool = ExplorationTools.Ticket;
		}
	}
	
	void Update()
	{
		System.Random rnd = new System.Random();
		
		if (rnd.NextDouble() > 0.9)
		{
			Debug.Log("true");
		}
		else
		{
			Debug.Log("false");
		}
	}
	
	void SetRewards()
	{
		// set cash reward
		CashReward = Random.Range(50, 100);
		
		//set treasure reward
		if (new System.Random().NextDouble() > 0.9f)
		{
			TreasureReward = true;
		}
		//set tool reward
		foreach (string t in ToolRewards)
		{
			if (new System.Random().NextDouble() > 0.5)
			{
				int t_count = Random.Range(0, 2);
			}
		}
	}
	
	void OnTriggerEnter()
	{
		if (!Active)
		{
			return;
		}
	}
}

/*
 * Fills a public list of tool reward names when the component starts.
 */
using UnityEngine;

public class RewardSetup : MonoBehaviour {

	public string[] ToolRewards;

	void Start () 
	{
		ToolRewards = new[] {"keys", "falgs", "footPrints", "tickets"};
	}
	
	void Update () 
	{
		
	}
}

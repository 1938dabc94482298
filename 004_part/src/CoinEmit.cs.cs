/*
 * On the first Update, spawns one prefab at this object's pose, chosen by the global coin value:
 * 1, 2 or 3 pick barel, barel_D1 or barel_D2.
 */
using UnityEngine;

public class CoinEmit : MonoBehaviour
{
	public GameObject barel;
	private object powerbooster;
	
	private bool ones = true;
	
	public GameObject barel_D1;
	
	
	public GameObject barel_D2;
	
	
	public bool start = true;
	
	public void Update()
	{
		if(start == true)
		{
			if(MTGlobals.playercoin == 1)
			{
				powerbooster = Instantiate(barel, transform.position, transform.rotation);
				
			}
			
			if(MTGlobals.playercoin == 2)
			{
				powerbooster = Instantiate(barel_D1, transform.position, transform.rotation);
			}
			
			if(MTGlobals.playercoin == 3)
			{
				powerbooster = Instantiate(barel_D2, transform.position, transform.rotation);
			}
			
			// Cleared even when no value matched, so nothing spawns later unless start is set true
			// again.
			start = false;
		}
	}
}

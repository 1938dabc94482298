/*
 * Returns the direct child carrying a RopeSegmentBehaviour that is nearest the player, or null
 * when no child qualifies.
 */
using UnityEngine;

public class ropeRigged : MonoBehaviour 
{
	void Start() 
	{
	}
	
	void Update() 
	{
	}
	
	public GameObject getClosestSegment(GameObject player)
	{
		GameObject closest = null;
		float closestDistance = -1;
		
		for (int ia = 0; ia < transform.GetChildCount(); ++ia)
		{
			Transform child = transform.GetChild(ia);
			if (child.GetComponent<RopeSegmentBehaviour>() == null)
				continue;
			
			float distance = Vector3.Distance(player.transform.position, child.position);
			// The null check accepts the first segment despite the -1 starting distance.
			if (distance < closestDistance || closest == null)
			{
				closestDistance = distance;
				closest = child.gameObject;
			}
		}
		
		return closest;
	}
}

/*
 * Clicking this object's collider loads level index one through ProgressLoadingLevel.
 */
using System;
using UnityEngine;

[Serializable]
public class AirSide_nextLevel : MonoBehaviour
{
	public virtual void OnMouseDown()
	{
		ProgressLoadingLevel.loadLevel( 1 );
	}
	
	
    public virtual void Main()
	{
	}
}

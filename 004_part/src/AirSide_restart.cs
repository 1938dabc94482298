/*
 * Clicking this object's collider loads level index zero through ProgressLoadingLevel.
 */
using System;
using UnityEngine;

[Serializable]
public class AirSide_restart : MonoBehaviour
{
	
	public virtual void OnMouseDown()
	{
		ProgressLoadingLevel.loadLevel( 0 );
	}
	
	
    public virtual void Main()
	{
	}
}

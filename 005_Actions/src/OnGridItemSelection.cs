/*
 * Provides empty select and unselect handlers that do nothing.
 */
using UnityEngine;

public class OnGridItemSelection : MonoBehaviour {
	
	public void OnUnSelectItem()
	{
	
	}
	public void OnSelectItem()
	{

	}
}

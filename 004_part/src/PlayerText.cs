using System;
using UnityEngine;

/// <summary>
/// Shows the player's score; point is written by other code.
/// </summary>
[Serializable]
public class PlayerText : MonoBehaviour
{
	public int point;

  
	public virtual void Start()
	{
	}
	
	
	public virtual void Update()
	{
		guiText.material.color = Color.red;
		guiText.text = "Player" + "  " + point;
	}
	
	
    public virtual void Main()
	{
	}
}

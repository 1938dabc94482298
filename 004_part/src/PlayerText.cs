using System;
using UnityEngine;

/// <summary>
/// Shows the player's score, which singlePlayerMenager hands to CurrentMiniGame.PlayerPoints.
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
		point = CurrentMiniGame.PlayerPoints;
		guiText.material.color = Color.red;
		guiText.text = "Player" + "  " + point;
	}
	
	
    public virtual void Main()
	{
	}
}

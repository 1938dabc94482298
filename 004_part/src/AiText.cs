using System;
using UnityEngine;

/// <summary>
/// Shows the computer's score, which singlePlayerMenager hands to CurrentMiniGame.OpponentPoints.
/// </summary>
[Serializable]
public class AiText : MonoBehaviour
{
	public int point;

   
	public virtual void Update()
	{
		point = CurrentMiniGame.OpponentPoints;
		guiText.material.color = Color.red;
		guiText.text = "Ai" + "  " + point;
	}
	
	
    public virtual void Main()
	{
	}
}

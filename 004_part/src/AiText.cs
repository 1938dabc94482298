using System;
using UnityEngine;

/// <summary>
/// Shows the computer's score; point is written by other code.
/// </summary>
[Serializable]
public class AiText : MonoBehaviour
{
	public int point;

   
	public virtual void Update()
	{
		guiText.material.color = Color.red;
		guiText.text = "Ai" + "  " + point;
	}
	
	
    public virtual void Main()
	{
	}
}

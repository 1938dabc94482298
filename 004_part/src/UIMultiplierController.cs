using UnityEngine;

[System.Serializable]
public class UIMultiplierController : MonoBehaviour
{
	public int multiplier = 1;	// Multiplier shown on the bar

	/// <summary>
	/// Show the current score multiplier
	/// </summary>
	/// <param name="value">Multiplier</param>
	public void SetMultiplier (int value)
	{
		multiplier = value;
	}
}

using UnityEngine;

[System.Serializable]
public class UIBallController : MonoBehaviour
{
	public int balls = 5;	// Balls left to play

	/// <summary>
	/// Take balls off the count when a goal is scored
	/// </summary>
	/// <param name="amount">Balls to remove</param>
	public void RemoveBall (int amount)
	{
		balls = Mathf.Max(balls - amount, 0);
	}
}

using UnityEngine;

/// <summary>
/// Blue balls left in the KillRed level: EndIfHopeless counts them at the start, click takes one
/// off for each ball removed.
/// </summary>
public static class KillRed
{
	public static int BlueCount;
}

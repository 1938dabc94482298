/// <summary>
/// Shared static state of the bows-and-arrows game, mirrored into CurrentMiniGame by
/// BowsAndArrows_GUI.
/// </summary>
public static class BowsAndArrows_Manager 
{
	public static int Score;
	public static int Hits;
	public static int ArrowsLeft;
}

/// <summary>
/// Names of the profiles that ObjectFold keeps one value per property for; each folded property
/// reserves profiles.Length slots.
/// </summary>
public static class GamePrfileObject
{
	public static string[] profiles = { "Default" };
}

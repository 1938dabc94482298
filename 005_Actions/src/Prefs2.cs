/// <summary>
/// Score-server settings that FacebookFriendFace reads to ask for a friend's score on a level.
/// </summary>
public class Prefs2
{
	public static Prefs2 Manager = new Prefs2();

	public string ApplicationKey = string.Empty;
	public int Level;

	/// <summary>
	/// The game's own server, so it follows Config.SERVER_URL when that is set.
	/// </summary>
	public string ServerURL
	{
		get { return Config.SERVER_URL; }
	}
}

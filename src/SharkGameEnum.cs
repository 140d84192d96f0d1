/// <summary>
/// PlayerPrefs key names. Shark n's bought flag is _sharkBought[n-2], for the buyable sharks 2 to 5.
/// </summary>
public class SharkGameEnum
{
	public static string _islandUnlocked = "IslandUnlocked";
	public static string _inGameCash = "InGameCash";
	public static string _noOfOpen = "NoOfOpen";
	public static string _ratedGame = "RatedGame";
	public static string[] _sharkBought = { "SharkBought2", "SharkBought3", "SharkBought4", "SharkBought5" };
}

/// <summary>
/// Values that outlive scene loads. Nothing in the project chooses a level or a loading
/// destination, so those start at the first choice: level 1, camera angle 1 and the main menu.
/// </summary>
public class StaticVariables
{
	public static int _selectedCamAngle = 1;
	public static int _levelSelected = 1;
	public static int _currentLevel = 1;
	public static string _loadScene = "MainMenu";
	public static bool _sharkDead;
	public static int _levelScore;
	public static bool sv_gameStarted;
	public static int _presentKillTask;
	public static string _goToMenu;
	public static int sv_showShark;
	public static bool sv_allSharksUnlocked;
}

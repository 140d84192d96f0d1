using UnityEngine;

/// <summary>
/// The land level's target: the people in the level, tagged EnemyMale or EnemyFeMale. Enemy counts
/// each catch, and the level completes when the count reaches the target.
/// </summary>
public class GameManager : MonoBehaviour
{
	public static GameManager _gameManagerScript;
	public static int TargetsFinished;
	public static int TargetRef;
	public static bool LevelCompleted;
	public GameObject _levelComplete;

	void Awake()
	{
		_gameManagerScript = this;
		TargetsFinished = 0;
		LevelCompleted = false;
		TargetRef = GameObject.FindGameObjectsWithTag("EnemyMale").Length + GameObject.FindGameObjectsWithTag("EnemyFeMale").Length;
	}

	void Update()
	{
		if (!LevelCompleted && TargetsFinished >= TargetRef)
		{
			LevelCompleted = true;
			TimeManager.instance.timerfalse = true;
			_levelComplete.SetActive(true);
			LevelEnded();
		}
	}

	public void LevelHasFailed()
	{
		LevelEnded();
	}

	/// <summary>
	/// Ends the level as GameManagerUW.LevelFailed ends an underwater run: the count of finished
	/// levels, then the ad service's fail ad, rate and share checks.
	/// </summary>
	void LevelEnded()
	{
		MyGamePrefs.LevelCompletCount ++;
		if(MyAdsManager.myScript != null)
		{
			MyAdsManager.myScript.LevelFailAd(StaticVariables._levelSelected);
			MyAdsManager.myScript.CheckRate(MyGamePrefs.LevelCompletCount, 1);
			MyAdsManager.myScript.CheckShare(MyGamePrefs.LevelCompletCount, 1);
		}
	}
}

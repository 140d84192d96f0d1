using UnityEngine;

/// <summary>
/// The land level's countdown. guiTime starts at the level's time and counts down on scaled time
/// while timerfalse is false; at zero it stays there, and the level fails unless it is complete.
/// </summary>
public class TimeManager : MonoBehaviour
{
	public static TimeManager instance;
	public static float guiTime;
	public static bool LevelFailed;
	public float _levelTime = 120f;
	public bool timerfalse;

	void Awake()
	{
		instance = this;
		guiTime = _levelTime;
		LevelFailed = false;
	}

	void Update()
	{
		if (timerfalse)
			return;
		guiTime -= Time.deltaTime;
		if (guiTime <= 0f)
		{
			guiTime = 0f;
			timerfalse = true;
			if (!GameManager.LevelCompleted)
				CallLevelFail();
		}
	}

	/// <summary>
	/// Fails the level as a refused extra life does.
	/// </summary>
	public void CallLevelFail()
	{
		Controller.myScript.Call_LFRjectedVideo();
	}
}

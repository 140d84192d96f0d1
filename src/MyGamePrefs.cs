using UnityEngine;

/// <summary>
/// Counts kept in PlayerPrefs, so that they grow across runs.
/// </summary>
public class MyGamePrefs
{
	public static int LevelCompletCount
	{
		get { return PlayerPrefs.GetInt("LevelCompletCount"); }
		set { PlayerPrefs.SetInt("LevelCompletCount", value); }
	}
}

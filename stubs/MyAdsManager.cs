// A stand-in for the ad and in-app store service, which is not rebuilt: it shows no ad and sells
// nothing, and each call prints one line saying what was asked. A watched video never comes from
// here: it reaches the game as the host's call of the game's own callback.
using UnityEngine;

public class MyAdsManager : MonoBehaviour
{
	public static MyAdsManager myScript;

	void Awake()
	{
		myScript = this;
	}

	public void IngameAd(int level) { Asked("in-game ad, level " + level); }
	public static void HideGPlusBtn() { Asked("hide the social button"); }
	public void LevelFailAd(int level) { Asked("level-fail ad, level " + level); }
	public void CheckRate(int count, int every) { Asked("rate check, count " + count + ", every " + every); }
	public void CheckShare(int count, int every) { Asked("share check, count " + count + ", every " + every); }
	public void MenuAd(int level) { Asked("menu ad, level " + level); }

	/// <summary>
	/// No store is reachable, so the price text stays as it is.
	/// </summary>
	public void Set_InAppPrice(GUIText price, int product) { Asked("price of product " + product); }

	static void Asked(string what) { Debug.Log("ads: " + what + " asked; none shown"); }
}

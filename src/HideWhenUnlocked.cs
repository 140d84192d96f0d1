/*
 * Hides its own button once saved progress makes it pointless, choosing the test by the object's
 * name: Btn_BuyAll at five or more unlocked islands, Btn_BuyShark once the first four sharks are
 * bought.
 */
using UnityEngine;

public class HideWhenUnlocked : MonoBehaviour {

	// Use this for initialization
	void Start () {
		UnlockCheck();
	}
	
	public void UnlockCheck()
	{
		if(gameObject.name == "Btn_BuyAll")
		{
			if(PlayerPrefs.GetInt(SharkGameEnum._islandUnlocked)>=5)
			{
				gameObject.SetActive(false);
			}
		}
		else if(gameObject.name == "Btn_BuyShark")
		{
			if(PlayerPrefs.GetInt(SharkGameEnum._sharkBought[0]) == 1
				&& PlayerPrefs.GetInt(SharkGameEnum._sharkBought[1]) == 1
				&& PlayerPrefs.GetInt(SharkGameEnum._sharkBought[2]) == 1
				&& PlayerPrefs.GetInt(SharkGameEnum._sharkBought[3]) == 1)
				{
					gameObject.SetActive(false);
				}
		}
	}
}

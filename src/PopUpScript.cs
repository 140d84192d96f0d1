using UnityEngine;

/// <summary>
/// The extra-life popup on land and the revive popup under water. A refusal calls the scene's own
/// refusal; the ad service calls VideoWatched once the player has watched the video.
/// </summary>
public class PopUpScript : MonoBehaviour
{
	public static PopUpScript myScript;
	public GameObject _lifePopUp;
	public GameObject _timePopUp;

	void Awake()
	{
		myScript = this;
	}

	public void PopUpLife_In()
	{
		_lifePopUp.SetActive(true);
	}

	public void PopUpTime_In()
	{
		_timePopUp.SetActive(true);
	}

	public void PopUp_Out()
	{
		_lifePopUp.SetActive(false);
		_timePopUp.SetActive(false);
	}

	public void VideoWatched()
	{
		if (Controller.myScript)
			Controller.myScript.VideoSuccesGiveLife();
		else
			GameManagerUW._gameMgrUW.VideoSuccesGiveLife();
	}

	public void VideoRefused()
	{
		if (Controller.myScript)
			Controller.myScript.Call_LFRjectedVideo();
		else
			GameManagerUW._gameMgrUW.Call_LFRejectedVideo();
	}
}

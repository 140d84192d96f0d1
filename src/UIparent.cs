using UnityEngine;

/// <summary>
/// A page of the menu or of a level. It stands on screen where the scene places it; MoveOutGUI
/// slides it one screen to the right and MoveInGUI slides it back.
/// </summary>
public class UIparent : MonoBehaviour
{
	Vector3 _inPosition;

	void Awake()
	{
		_inPosition = transform.position;
	}

	public void MoveInGUI()
	{
		iTween.MoveTo(gameObject, iTween.Hash("x", _inPosition.x, "time", 1, "delay", 0, "easetype", iTween.EaseType.easeInOutSine));
	}

	public void MoveOutGUI()
	{
		iTween.MoveTo(gameObject, iTween.Hash("x", _inPosition.x + 1f, "time", 1, "delay", 0, "easetype", iTween.EaseType.easeInOutSine));
	}
}

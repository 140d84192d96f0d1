using UnityEngine;

/// <summary>
/// Plays the button click on its AudioSource.
/// </summary>
public class ButtonsSound : MonoBehaviour
{
	public static ButtonsSound Instance;

	void Awake()
	{
		Instance = this;
	}

	public void PlayButton()
	{
		GetComponent<AudioSource>().Play();
	}
}

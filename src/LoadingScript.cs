/*
 * Fills the screen with the loading image and polls the stream progress of the selected level each
 * frame. Once the progress reaches 1, it waits 0.5 s and loads the scene named in
 * StaticVariables._loadScene.
 */
using UnityEngine;
using System.Collections;

public class LoadingScript : MonoBehaviour {

	float min = 0, max;
	
	public GUITexture _loadingScreen;
	private float GUIPageWidth = 1280;
	private float GUIPageHeight = 800;
	void Start () 
	{
		// WaitForSeconds in LoadGame counts scaled time, so a timeScale of zero would stall the
		// load.
		Time.timeScale = 1;
		GuiTextureSizer(_loadingScreen);
	}
	
	// Update is called once per frame
	void Update () 
	{		
		float val = Application.GetStreamProgressForLevel(StaticVariables._levelSelected);
		if(min <= val)
			min += 1f;
		
		if(Application.GetStreamProgressForLevel(StaticVariables._levelSelected) == 1)
			StartCoroutine(LoadGame(0.5f));
	}
	IEnumerator LoadGame(float _time)
	{
		yield return new WaitForSeconds(_time);
		Application.LoadLevel(StaticVariables._loadScene);
	}
	void GuiTextureSizer(GUITexture GUITextureName)
	{
		if(GUITextureName.GetComponent<GUITexture>().texture != null)
		{
		    GUITextureName.pixelInset = new Rect(0,
			                                 0,
			                                 Screen.width,
                                             Screen.height);
		}
	}
}

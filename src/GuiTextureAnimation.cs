/*
 * Shows the _loading textures in order on the target's GUITexture, one every delay seconds. With
 * loopAnim set, it starts on its own and repeats forever; otherwise SplashNow must be called, and
 * the sequence plays once.
 */
using System.Collections;

public class GuiTextureAnimation : UnityEngine.MonoBehaviour {

	public UnityEngine.GameObject	_target;
	public UnityEngine.Texture[]	_loading;
	public float delay = 0.1f;
	public bool	loopAnim;
	// Use this for initialization
	void Start ()
	{
		if(loopAnim)
		{
			SplashNow();	
		}
	}
	
	public void SplashNow()
	{
		if(!loopAnim)
		{
		UnityEngine.Rect r = ( GetComponent( typeof( UnityEngine.GUITexture)) as UnityEngine.GUITexture ).pixelInset;
			
			
		// Negative half-size offsets center the inset on the object's position; for example, a 200
		// px wide inset gets x = -100.
		r.x = -(r.width/2);
		r.y = -(r.height/2);
		(GetComponent(typeof(UnityEngine.GUITexture)) as UnityEngine.GUITexture).pixelInset = r;
		}
		
		base.StartCoroutine("ChangeTexture");
		
	}
	
	IEnumerator ChangeTexture()
	{
		for (int i= 0; i< _loading.Length; i++)
		{
			_target.GetComponent<UnityEngine.GUITexture>().texture = _loading[i];
			yield return new UnityEngine.WaitForSeconds(delay);
		}
		
		if(loopAnim)
		{
			 base.StartCoroutine("ChangeTexture");	
		}
		
	}
}

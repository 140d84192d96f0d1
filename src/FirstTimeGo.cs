using UnityEngine;

public class FirstTimeGo : MonoBehaviour
{
    public GameObject Loading;
	public FirstTimeGo()
	{
		
	}
	
	private void Awake()
	{
	}
	
	private void Start()
    {
      if (!PlayerPrefs.HasKey("FirstTimeGameLaunch"))
           PlayerPrefs.SetInt("FirstTimeGameLaunch", 0);

                //FirstTimeGameLaunch========= if 0(zero) then it is game first launch 

      this.Invoke("Load", 1.5f);

    }

    /// <summary>
    /// Start invokes this by name after 1.5 seconds; renaming it silently stops it running.
    /// </summary>
    private void Load()
    {
        Debug.Log("aaaaaa");
        // Above zero means an earlier launch already ran; Start's zero means first launch.
        if (PlayerPrefs.GetInt("FirstTimeGameLaunch") > 0)
        {
           this.Loading.gameObject.SetActive(false);
        }
        else
        {
            // we need to set "FirstTimeGameLaunch" to none Zero Value for ever to prevent load the First Scene back again
            PlayerPrefs.SetInt("FirstTimeGameLaunch", 1);

            this.Loading.gameObject.SetActive(true);
            //Change it to your First Scene
           
            Application.LoadLevel("UnderWaterScene");


        }
    }
}

/*
 * Runs one underwater level. Start skins the shark from the saved vehicle choice and resets the
 * shared level state. Update then drains the health bar each frame, faster as time passes, and
 * shows the score and its cash band on screen. Eating fish (FishEaten, ScoreCount) and mine hits
 * (WaterMineDamage) change the bar's height, and that height is the health value itself. When the
 * bar empties, one video revive is offered through the pop-up; declining it, or emptying the bar
 * again, runs GameFailUnderWater, which banks cash and shows the starved page before LevelFailed
 * makes the ad calls.
 */
using UnityEngine;
public class GameManagerUW : MonoBehaviour
{
	/// <summary>
	/// The first enabled instance is stored here for other scripts; disabling any instance clears
	/// it.
	/// </summary>
	public static GameManagerUW _gameMgrUW;
	
	public GUIText _scoreCount, _inCashDisplay, _cashDisplay, _HighestScore, _presentScore;
	public GUITexture			_healthBar;
	/// <summary>
	/// _healthBarValue is the full bar height read in Start and is the cap for FishEaten;
	/// _hungerSpeed scales the per-frame drain.
	/// </summary>
	public float				_hungerSpeed, _healthBarValue;
	/// <summary>
	/// calledDead turns true when the revive is offered, so a later empty bar skips the offer and
	/// fails the level.
	/// </summary>
	private	bool				_sharkStarved, calledDead;
	
	public GameObject			_bubbleMenu, _ray, _sharkBody, _starvedPage, _pausePage, _playArea, _sharkPlayer;
	public UIparent				_levelEndUI;
	public Texture[]			_sharkTextures;
	private int					_checkCounter, _hungerCounter;
	public	AudioSource			_winMusic,_eatingSound,_BombSound ;
	public GUITexture _joystick;
	/// <summary>
	/// Reference layout size that GuiTextureSizer scales texture sizes against.
	/// </summary>
	private float GUIPageWidth = 1280;
	private float GUIPageHeight = 800;
	
	/// <summary>
	/// While true, Update returns at once, so the drain, the score text and the death check all
	/// stop.
	/// </summary>
	bool isShowingRevive = false;
	
	public GameObject Btn_Video;
	
	void OnEnable() 
	{
		if (_gameMgrUW == null) 
		{
			_gameMgrUW = this;
		}
	}
	
	void OnDisable() 
	{
		if (_gameMgrUW != null) 
		{
			_gameMgrUW = null;
		}
	}
	
	void Awake()
	{
		
	}
	
	// Use this for initialization
	void Start () 
	{
		// Only the joystick is resized here; the health bar keeps its authored inset, whose height
		// becomes the full health below.
		GuiTextureSizer(_joystick);
		
		_winMusic =  GameObject.FindGameObjectWithTag("WinMusic").GetComponent<AudioSource>();
		_eatingSound= GameObject.FindGameObjectWithTag("Eating").GetComponent<AudioSource>();
		_BombSound =GameObject.FindGameObjectWithTag("UnderWaterMine").GetComponent<AudioSource>();
		// _hungerCounter counts the hunger speed-ups; nothing else in this class reads _checkCounter.
		_checkCounter		= -1;
		_hungerCounter		= 0;
		
		// SelVehicle values 1 to 5 select textures 0 to 4; any other value keeps the material's
		// current texture.
		if(PlayerPrefs.GetInt("SelVehicle")==1)
		{
			_sharkBody.GetComponent<Renderer>().material.mainTexture = _sharkTextures[0];
		}
		
		else if(PlayerPrefs.GetInt("SelVehicle")==2)
		{
			_sharkBody.GetComponent<Renderer>().material.mainTexture = _sharkTextures[1];
		}
		else if(PlayerPrefs.GetInt("SelVehicle")==3)
		{
			print("Entered 3rd Texture");
			_sharkBody.GetComponent<Renderer>().material.mainTexture = _sharkTextures[2];
		}
		else if(PlayerPrefs.GetInt("SelVehicle")==4)
		{
			_sharkBody.GetComponent<Renderer>().material.mainTexture = _sharkTextures[3];
		}
		else if(PlayerPrefs.GetInt("SelVehicle")==5)
		{
			_sharkBody.GetComponent<Renderer>().material.mainTexture = _sharkTextures[4];
		}
		_healthBarValue     = _healthBar.pixelInset.height;
		// Example: a 200 px bar gives a speed of 20, so Update removes 0.25 × 20 = 5 px per
		// second, and a full bar lasts 40 s without eating.
		_hungerSpeed        = ((_healthBarValue/100)*10);
		calledDead = false;
		// Static values outlive the scene, so they are cleared here before play starts.
		StaticVariables._sharkDead = false;
		_sharkStarved		= false;
		StaticVariables._levelScore		= 0;
		_pausePage.SetActive(false);
		
		if(MyAdsManager.myScript != null)
		{
			MyAdsManager.myScript.IngameAd(StaticVariables._levelSelected);
			MyAdsManager.HideGPlusBtn();
		}
		
		print("calling add in INGAME");
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(isShowingRevive)
			return;

		if(Time.timeSinceLevelLoad > 1)
		{
			// Adds 2 once for each full 300 s since the level loaded.
			if(Time.timeSinceLevelLoad / 300 >= _hungerCounter + 1)
			{
				_hungerCounter ++;
				_hungerSpeed += 2;
			}
		}
		
		_scoreCount.text = StaticVariables._levelScore.ToString();
		
		// Must match the payout bands in GameFailUnderWater so the shown cash equals what is
		// banked.
		if(StaticVariables._levelScore >= 500 && StaticVariables._levelScore < 1000)
		{
			_inCashDisplay.text = 250.ToString();
		}
		
		else if(StaticVariables._levelScore >= 1000 && StaticVariables._levelScore < 1500)
		{
			_inCashDisplay.text = 500.ToString();
		}
		
		else if(StaticVariables._levelScore >= 1500 && StaticVariables._levelScore < 2000)
		{
			_inCashDisplay.text = 750.ToString();
		}
		else if(StaticVariables._levelScore >= 2000 && StaticVariables._levelScore < 3000)
		{
			_inCashDisplay.text = 1000.ToString();
		}
		else if(StaticVariables._levelScore >= 3000 && StaticVariables._levelScore < 4000)
		{
			_inCashDisplay.text = 2000.ToString();
		}
		else if(StaticVariables._levelScore >= 4000 && StaticVariables._levelScore < 8000)
		{
			_inCashDisplay.text = 2500.ToString();
		}
		else if(StaticVariables._levelScore >= 8000)
		{
			_inCashDisplay.text = 4000.ToString();
		}
		
		else if(StaticVariables._levelScore < 500)
		{
			_inCashDisplay.text = 0.ToString();
		}
		
		
		// Each frame the bar shrinks by 0.25 × deltaTime × _hungerSpeed. The last step or a mine
		// hit can push it below zero, and the else branch still treats that as empty.
		if (_healthBar.pixelInset.height > 0)
		{
			_healthBar.pixelInset = new Rect(_healthBar.pixelInset.x, _healthBar.pixelInset.y, _healthBar.pixelInset.width, _healthBar.pixelInset.height - (0.25f*Time.deltaTime*_hungerSpeed));
		}
		
		else if(!isShowingRevive)
		{
			// Set before either branch so this runs only once; after a fail it stays true, which
			// freezes Update for the rest of the level.
			isShowingRevive = true;
			if(!calledDead)
			{
				calledDead = true;
				AskLifeWithVideo();
			}
			else
			{
				GameFailUnderWater();
			}		
		}
		
	}
	
	/// <summary>
	/// Shows the revive pop-up; the player's answer comes back through Call_LFRejectedVideo or
	/// VideoSuccesGiveLife.
	/// </summary>
	public void AskLifeWithVideo()
	{
		PopUpScript.myScript.PopUpTime_In();
	}
	
	/// <summary>
	/// Declining leaves isShowingRevive true, so Update stays stopped during the 2 s before the
	/// level fails.
	/// </summary>
	public void Call_LFRejectedVideo()
	{
		PopUpScript.myScript.PopUp_Out();
		StaticVariables._sharkDead = true;
		Invoke("GameFailUnderWater",2);
	}
	
	/// <summary>
	/// Resumes Update and adds 100 px to the bar. calledDead stays true, so the next empty bar
	/// fails the level with no second offer.
	/// </summary>
	public void VideoSuccesGiveLife()
	{
		isShowingRevive = false;
		_healthBar.pixelInset = new Rect(_healthBar.pixelInset.x,
											_healthBar.pixelInset.y,
											_healthBar.pixelInset.width,
											_healthBar.pixelInset.height + 100);		
		
		PopUpScript.myScript.PopUp_Out();
		
		MyAdsManager.myScript.IngameAd(StaticVariables._levelSelected);
	}
	
	
	/// <summary>
	/// Plays the eating sound unless it is already playing, and heals only a bar below full,
	/// capping the result at the full height. Example: full 200, current 190, gain 30 gives 220,
	/// which is cut back to 200.
	/// </summary>
	public void FishEaten( float _gainHealth)
	{
		if(!_eatingSound.isPlaying)
				_eatingSound.Play();
		
		if(_healthBar.pixelInset.height < _healthBarValue)
		{
			_healthBar.pixelInset = new Rect(_healthBar.pixelInset.x, 
			                                 _healthBar.pixelInset.y, 
			                                 _healthBar.pixelInset.width, 
			                                 _healthBar.pixelInset.height + _gainHealth);
			
			if(_healthBar.pixelInset.height > _healthBarValue)
			{
				_healthBar.pixelInset = new Rect(_healthBar.pixelInset.x, 
				                                 _healthBar.pixelInset.y, 
				                                 _healthBar.pixelInset.width, 
				                                  _healthBarValue);
			}
		}
	}
	
	/// <summary>
	/// Shakes the camera, pushes the shark and lowers the bar with no floor; Update handles a bar
	/// at or below zero on its next frame.
	/// </summary>
	public void WaterMineDamage(float _minusHealth)
	{
		_BombSound.Play();
		iTween.ShakePosition(Camera.main.gameObject, 
			                iTween.Hash("x", 1, 
	                              "time", 1, 
	                            "delay", 0,
	                            "easeType", iTween.EaseType.easeInOutElastic));
		
		iTween.ShakeRotation(Camera.main.gameObject, 
                             iTween.Hash("z", 1, 
                                          "time", 1, 
                                          "delay", 0,
                                          "easeType", iTween.EaseType.easeInOutElastic));
		_sharkPlayer.GetComponent<SharkController>().PushEffect();
		
		_healthBar.pixelInset = new Rect(_healthBar.pixelInset.x, 
			                                 _healthBar.pixelInset.y, 
			                                 _healthBar.pixelInset.width, 
			                                 _healthBar.pixelInset.height - _minusHealth);
	}
	
	/// <summary>
	/// The fish's renderer doubles as an eaten flag: the first call hides the fish and adds the
	/// score, and later calls for the same hidden fish add nothing.
	/// </summary>
	public void ScoreCount(int _score, GameObject fishAte)
	{
		if(fishAte.GetComponent<SkinnedMeshRenderer>().enabled)
		{
			fishAte.GetComponent<SkinnedMeshRenderer>().enabled = false;
			StaticVariables._levelScore += _score;
		}
		
		print("score: " + StaticVariables._levelScore);
	}
	
	/// <summary>
	/// Runs from Update when the bar empties a second time, or through Invoke after a declined
	/// revive. Scores below 500 bank nothing. Example: a score of 4500 falls in the 4000–7999 band
	/// and adds 2500 to the saved cash.
	/// </summary>
	public void GameFailUnderWater()
	{
		if(!_winMusic.isPlaying)
		{
			_winMusic.Play();
		}
		// Banks the same bands shown in Update into PlayerPrefs.
		if(StaticVariables._levelScore >= 500 && StaticVariables._levelScore < 1000)
		{
			PlayerPrefs.SetInt(SharkGameEnum._inGameCash, PlayerPrefs.GetInt(SharkGameEnum._inGameCash) + 250);
		}
		
		else if(StaticVariables._levelScore >= 1000 && StaticVariables._levelScore < 1500)
		{
			PlayerPrefs.SetInt(SharkGameEnum._inGameCash, PlayerPrefs.GetInt(SharkGameEnum._inGameCash) + 500);
		}
		
		else if(StaticVariables._levelScore >= 1500 && StaticVariables._levelScore < 2000)
		{
			PlayerPrefs.SetInt(SharkGameEnum._inGameCash, PlayerPrefs.GetInt(SharkGameEnum._inGameCash) + 750);
		}
		else if(StaticVariables._levelScore >= 2000 && StaticVariables._levelScore < 3000)
		{
			PlayerPrefs.SetInt(SharkGameEnum._inGameCash, PlayerPrefs.GetInt(SharkGameEnum._inGameCash) + 1000);
		}
		else if(StaticVariables._levelScore >= 3000 && StaticVariables._levelScore < 4000)
		{
			PlayerPrefs.SetInt(SharkGameEnum._inGameCash, PlayerPrefs.GetInt(SharkGameEnum._inGameCash) + 2000);
		}
		else if(StaticVariables._levelScore >= 4000 && StaticVariables._levelScore < 8000)
		{
			PlayerPrefs.SetInt(SharkGameEnum._inGameCash, PlayerPrefs.GetInt(SharkGameEnum._inGameCash) + 2500);
		}
		else if(StaticVariables._levelScore >= 8000)
		{
			PlayerPrefs.SetInt(SharkGameEnum._inGameCash, PlayerPrefs.GetInt(SharkGameEnum._inGameCash) + 4000);
		}
		
		_playArea.SetActive(false);
		_starvedPage.SetActive(true);
		_sharkStarved		= true;
		// LevelFailed runs 1.2 s later, when the starved page is already showing.
		Invoke("LevelFailed", 1.2f);
	}
	
	void LevelFailed()
	{
		// Counts every fail; the rate and share checks receive this count.
		MyGamePrefs.LevelCompletCount ++;
		
		if(MyAdsManager.myScript != null)
		{
			MyAdsManager.myScript.LevelFailAd(StaticVariables._levelSelected);
			MyAdsManager.myScript.CheckRate(MyGamePrefs.LevelCompletCount, 1);
			MyAdsManager.myScript.CheckShare(MyGamePrefs.LevelCompletCount, 1);
		}
	}
	
	/// <summary>
	/// Swaps the play area for the pause page without touching Time.timeScale; the pause handlers
	/// below set it back to 1.
	/// </summary>
	public void PausePage()
	{
		ButtonsSound.Instance.PlayButton();
		_playArea.SetActive(false);
		_pausePage.SetActive(true);
	}
	
	public void BackToGame()
	{
		ButtonsSound.Instance.PlayButton();
		_playArea.SetActive(true);
		_pausePage.SetActive(false);
	}
	 /// <summary>
	 /// Sizes the texture in proportion to the 1280×800 layout and places it at the inset origin.
	 /// Example: a 128 px wide texture on a 1920 px wide screen gets 1920 × 128 / 1280 = 192 px.
	 /// </summary>
	 void GuiTextureSizer(GUITexture GUITextureName)
	 {
	    GUITextureName.pixelInset = new Rect(0,
			                                 0,
			                                 Screen.width * (GUITextureName.texture.width / GUIPageWidth),
                                             Screen.height * (GUITextureName.texture.height / GUIPageHeight));
	 }
	
	 public void OnPauseResume()
	 {
		ButtonsSound.Instance.PlayButton();
		Time.timeScale = 1;
		_playArea.SetActive(true);
		_pausePage.SetActive(false);
	 }
	
	 /// <summary>
	 /// timeScale persists across scene loads, so it is reset to 1 before the current scene
	 /// reloads.
	 /// </summary>
	 public void OnPauseRestart()
	 {
		ButtonsSound.Instance.PlayButton();
		Time.timeScale = 1;
	 	Application.LoadLevel(Application.loadedLevel);
	 }
	
	 public void OnPauseHome()
	 {
		ButtonsSound.Instance.PlayButton();
		Time.timeScale = 1;
	 	Application.LoadLevel("MainMenu");
	 }
}

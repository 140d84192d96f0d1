/*
 * Runs the main menu scene: it slides menu, settings, store and play pages in and out, runs a
 * five-shark carousel with buying and locks, and keeps the cash label current. Bought sharks,
 * cash, the open count, the rated flag and the remaining-video count live in PlayerPrefs, so every
 * check reads them afresh instead of caching them. Panels move with iTween, and several tweens
 * name a method of this object to run on completion, such as TitlePosiReset, SetSharkPosi and
 * PopUpClose. Carousel methods share the static _sharkNumber (1 to 5), which picks both the
 * centred shark and the lock, page and buy-panel state.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuManager : MonoBehaviour {

	/// <summary>
	/// Points at the enabled instance. OnEnable sets it only when it is empty and OnDisable clears
	/// it.
	/// </summary>
	public static MenuManager _menuMgr;
	/// <summary>
	/// Carousel position from 1 to 5. Shark n is _skarkPlayer[n - 1], and the store keys of sharks
	/// 2 to 5 are _sharkBought[n - 2].
	/// </summary>
	public static int _sharkNumber;
	public GameObject _bubblePanel;
	public GameObject _underWaterShark;
	public GameObject _prevBtn;
	public GameObject _nextBtn;
	public GameObject _mainCamera;
	/// <summary>
	/// Indexed 0 to 4 by the carousel code, so it needs at least five entries.
	/// </summary>
	public GameObject[] _skarkPlayer;
	/// <summary>
	/// Read as a pair with _sharkTeeth by the same index, so _sharkTeeth must be at least as long.
	/// </summary>
	public GameObject[] _sharkVisible;
	public GameObject[] _sharkTeeth;

	public UIparent _settingsPage;
	public UIparent _playGame;
	public UIparent _storePage;
	public UIparent _menuPage;
	public UIparent _sharkDisplay;
	public UIparent _sharkSelection;
	public UIparent _shark1;
	public UIparent _shark2;
	public UIparent _shark3;
	public UIparent _shark4;
	public UIparent _shark5;

	/// <summary>
	/// Set by Next and Prev. In ChangeShark it lets shark 1 slide a neighbour out only after a real
	/// button press.
	/// </summary>
	public bool _buttonPressed;
	/// <summary>
	/// True while the shark selection carousel is showing. BackToTheme clears it and slides the
	/// centred shark away.
	/// </summary>
	public static bool _surface;
	public static bool _underSea;
	public GUIText _cashText;
	public GUIText _shark2Price;
	public GUIText _shark3Price;
	public GUIText _shark4Price;
	public GUIText _shark5Price;
	public GUITexture _sharkBougt;
	public GUITexture _notEnoughMoney;
	public GUITexture buy1, buy2, buy3, buy4;

	public GUITexture _shark2Bubble;
	public GUITexture _shark3Bubble;
	public GUITexture _shark4Bubble;
	public GUITexture _shark5Bubble;
	public GUITexture _lock;
	public GUITexture _menuTitle;
	public GUITexture _menuBubble;
	
	public GameObject  mg_showSharkBuy;
	public GameObject mg_showRateMe;
	public GameObject Panel_BuyShark2;
	public HideWhenUnlocked mscript_checkSharks;

	public GameObject SocialBtnObj;

	public GUIText[] InAppTexts;
	public GameObject Btn_VideoInStore;
	public GameObject Btn_Video;
	public GameObject MoreGamesIconObj;
	public Text Text_5Video;
	/// <summary>
	/// Stores the argument of the last WatchVideo call. Nothing in this class reads it.
	/// </summary>
	public static int selectedVideoType;
	
	/// <summary>
	/// Registers this instance as the shared one. On the first enable of a session it also counts
	/// an app open, starting at 1, and Start uses that count for the rating prompt.
	/// </summary>
	void OnEnable() {
		
		if (MenuManager._menuMgr == null) {
			MenuManager._menuMgr = this;
		}

		
		if(!StaticVariables.sv_gameStarted) {
			
			StaticVariables.sv_gameStarted = true;
			
			if (!PlayerPrefs.HasKey(SharkGameEnum._noOfOpen)) {
				PlayerPrefs.SetInt(SharkGameEnum._noOfOpen, 1);
			}  else { 
				PlayerPrefs.SetInt(SharkGameEnum._noOfOpen, PlayerPrefs.GetInt(SharkGameEnum._noOfOpen) + 1);
			}
			
		}
	}
	void OnDisable() {
		
		if (MenuManager._menuMgr != null) { 
			MenuManager._menuMgr = null; 
		}
	}
	
	/// <summary>
	/// Zero-time tweens hide both popups and the menu bubble and collapse the bubble panel before
	/// the first frame, so nothing flashes on screen.
	/// </summary>
	void Awake ()
	{
		iTween.FadeTo(_notEnoughMoney.gameObject, iTween.Hash("alpha", 0, "time", 0, "delay", 0, "easetype", iTween.EaseType.easeInOutSine,
		                                                 "Oncomplete","PopUpClose", "OnCompleteTarget",this.gameObject));
		iTween.FadeTo(_sharkBougt.gameObject, iTween.Hash("alpha", 0, "time", 0, "delay", 0, "easetype", iTween.EaseType.easeInOutSine,
		                                                 "Oncomplete","PopUpClose", "OnCompleteTarget",this.gameObject));
		iTween.FadeTo(_menuBubble.gameObject, iTween.Hash("alpha", 0, "time", 0, "delay", 0, "easetype", iTween.EaseType.easeInOutSine));
		iTween.ScaleTo(_bubblePanel.gameObject, iTween.Hash("x", (0), "y", (0), "time", (0), "delay", (0), "easetype", iTween.EaseType.easeInOutSine));
	}
	
	/// <summary>
	/// Runs the scene entry. It either opens shark selection when another scene asked for it, or
	/// shows the main menu, then sets up the rating prompt, the video counter and the ads.
	/// </summary>
	void Start ()
	{
		StaticVariables._presentKillTask = 1;

		Input.multiTouchEnabled = false;
		// Hides every shark body and its teeth until SharkOn shows them in shark selection.
		for(int i=0; i<_sharkVisible.Length; i++) {
			_sharkVisible[i].GetComponent<Renderer>().enabled = false;
			_sharkTeeth[i].gameObject.SetActive(false);
		}
			
		_cashText.text = PlayerPrefs.GetInt(SharkGameEnum._inGameCash).ToString();
		
		// A request for shark selection is used once: _goToMenu is then set to "LevelSelection",
		// so a later visit falls back to MenuUI.
		if(StaticVariables._goToMenu == "SharkSelection")
		{
			iTween.ScaleTo(_bubblePanel.gameObject, iTween.Hash("x", (0), "y", (0), "time", (0), "delay", (0), "easetype", iTween.EaseType.easeInOutSine));
			SharkSelection();
			StaticVariables._goToMenu = "LevelSelection";
		}
		else
		{
			MenuUI();
		}
		_buttonPressed = false;
		_underSea = false;
		// SharkSelection has already set this to 1, so on both paths the carousel starts at shark
		// 1.
		_sharkNumber = 1;
		
		Time.timeScale = 1f;

		// Asks for a rating two seconds in, only on even-numbered opens (2, 4, 6 and so on) and
		// only until RateYes has stored "true".
		if(PlayerPrefs.GetInt(SharkGameEnum._noOfOpen) % 2 == 0 && 
		   PlayerPrefs.GetString(SharkGameEnum._ratedGame)!="true")
		{
			Invoke("RateGameNow",2);
		}

		CheckForVideoAvailablity();


		if(MyAdsManager.myScript!=null)
		{
			// Each label's array index is passed as the in-app price index, so the order of
			// InAppTexts must match the product order the ads manager uses.
			for(int i=0;i<InAppTexts.Length;i++)
			{
				MyAdsManager.myScript.Set_InAppPrice(InAppTexts[i], i);
			}

			MyAdsManager.myScript.MenuAd(StaticVariables._currentLevel);
		}

	}

	/// <summary>
	/// Refreshes cash from PlayerPrefs every frame, so purchases and rewards show up without any
	/// explicit label update.
	/// </summary>
	void Update ()
	{
		_cashText.text = PlayerPrefs.GetInt(SharkGameEnum._inGameCash).ToString();
	
	}

	/// <summary>
	/// Opens the play page. The title slides to x -20.64811 over 2 s, and TitlePosiReset then puts
	/// it back at its rest x.
	/// </summary>
	public void PlayButton()
	{
		iTween.ScaleTo(_bubblePanel.gameObject, iTween.Hash("x", (0), "y", (0), "time", (1), "delay", (0), "easetype", iTween.EaseType.easeInOutSine));
		iTween.FadeTo(_menuBubble.gameObject, iTween.Hash("alpha", 0, "time", 0.5, "delay", 0, "easetype", iTween.EaseType.easeInOutSine));
		iTween.MoveTo(_menuTitle.gameObject, iTween.Hash("x", -20.64811f, "time", 2, "delay", (0), "easetype", iTween.EaseType.easeInOutSine, "OnComplete", "TitlePosiReset", "OnCompleteTarget", this.gameObject));
		
		iTween.ScaleTo(SocialBtnObj.gameObject, iTween.Hash("x", (0), "y", (0), "time", 0.25, "delay", (0), "easetype", iTween.EaseType.easeInOutSine));

		_sharkSelection.MoveOutGUI();
		_menuPage.MoveOutGUI();
		_settingsPage.MoveOutGUI();
		_playGame.MoveInGUI();
		_storePage.MoveOutGUI();
	}
	
	/// <summary>
	/// Opens settings. The bubble panel grows from zero to full size after a 0.2 s delay, once the
	/// other pages have started moving out.
	/// </summary>
	public void SettingsButton()
	{
		iTween.FadeTo(_menuBubble.gameObject, iTween.Hash("alpha", 0, "time", 0.5, "delay", 0, "easetype", iTween.EaseType.easeInOutSine));
		iTween.MoveTo(_menuTitle.gameObject, iTween.Hash("x", -20.64811f, "time", 2, "delay", (0), "easetype", iTween.EaseType.easeInOutSine, "OnComplete", "TitlePosiReset", "OnCompleteTarget", this.gameObject));
		
		_menuPage.MoveOutGUI();
		_settingsPage.MoveInGUI();
		_playGame.MoveOutGUI();
		_storePage.MoveOutGUI();

		iTween.ScaleTo(_bubblePanel.gameObject, iTween.Hash("x", (1), "y", (1), "time", (1), "delay", (0.2f), "easetype", iTween.EaseType.easeInOutSine));
		
	}
	
	/// <summary>
	/// Opens the store and grows the store video button. MenuUI shrinks that button again.
	/// </summary>
	public void StoreButton()
	{
		iTween.ScaleTo(Btn_VideoInStore.gameObject, iTween.Hash("x", (1), "y", (1), "time", (1), "delay", (0.2f), "easetype", iTween.EaseType.easeInOutSine));
		
		iTween.MoveTo(_menuTitle.gameObject, iTween.Hash("x", -20.64811f , "time", 2, "delay", (0), "easetype", iTween.EaseType.easeInOutSine, "OnComplete", "TitlePosiReset", "OnCompleteTarget", this.gameObject));
		iTween.FadeTo(_menuBubble.gameObject, iTween.Hash("alpha", 0, "time", 0.5, "delay", 0, "easetype", iTween.EaseType.easeInOutSine));
		
		_menuPage.MoveOutGUI();
		_settingsPage.MoveOutGUI();
		_playGame.MoveOutGUI();
		_storePage.MoveInGUI();
	}
	
	/// <summary>
	/// Returns to the main menu page. Shark models are hidden after 1 s, once the outgoing pages
	/// have had time to move. The bubble fades to half alpha after a 0.8 s delay, and the title
	/// slides back to x 0.2.
	/// </summary>
	public void MenuUI()	//menu
	{
		Invoke("SharkOff", 1);

		// Turns the popup and bubble textures back on. Their alpha is still controlled by the
		// fades, so they stay invisible until faded in.
		_notEnoughMoney.GetComponent<GUITexture>().enabled = true;
		_sharkBougt.GetComponent<GUITexture>().enabled = true;
		_menuBubble.GetComponent<GUITexture>().enabled = true;
		_bubblePanel.gameObject.GetComponent<Renderer>().enabled = true;
		Time.timeScale = 1f;
		iTween.ScaleTo(_bubblePanel.gameObject, iTween.Hash("x", (0), "y", (0), "time", (0), "delay", (0), "easetype", iTween.EaseType.easeInOutSine));
		iTween.FadeTo(_menuBubble.gameObject, iTween.Hash("alpha", 0.5f, "time", 1, "delay", 0.8f, "easetype", iTween.EaseType.easeInOutSine));
		iTween.MoveTo(_menuTitle.gameObject, iTween.Hash("x", 0.2f, "time", (1), "delay", (0), "easetype", iTween.EaseType.easeInOutSine));

		_menuPage.MoveInGUI();
		_settingsPage.MoveOutGUI();
		_playGame.MoveOutGUI();
		_storePage.MoveOutGUI();

		iTween.ScaleTo(Btn_VideoInStore.gameObject, iTween.Hash("x", (0), "y", (0), "time", (0.2f), "delay", (0), "easetype", iTween.EaseType.easeInOutSine));
		iTween.ScaleTo(SocialBtnObj.gameObject, iTween.Hash("x", (1), "y", (1), "time", 0.25, "delay", (0.5f), "easetype", iTween.EaseType.easeInOutSine));
	}

	/// <summary>
	/// Puts the title back at x 3.710352 and parks the sharks on each side of the centred one at x
	/// -53.02177. That way the next slide in either direction starts from the left.
	/// </summary>
	public void TitlePosiReset()
	{
		_menuTitle.gameObject.transform.position = new Vector3(3.710352f, _menuTitle.gameObject.transform.position.y, _menuTitle.gameObject.transform.position.z);

		// Uses the current neighbours of index _sharkNumber - 1, for example 3 parks [1] and [3],
		// and reads _sharkNumber when the tween ends, not when it starts. The parked y and z are
		// copied from _underWaterShark.
		if(_sharkNumber == 1)
		{
			_skarkPlayer[1].gameObject.transform.position = new Vector3(-53.02177f, _underWaterShark.gameObject.transform.position.y, _underWaterShark.gameObject.transform.position.z);
		}
		else if(_sharkNumber == 2)
		{
			_skarkPlayer[0].gameObject.transform.position = new Vector3(-53.02177f, _underWaterShark.gameObject.transform.position.y, _underWaterShark.gameObject.transform.position.z);
			_skarkPlayer[2].gameObject.transform.position = new Vector3(-53.02177f, _underWaterShark.gameObject.transform.position.y, _underWaterShark.gameObject.transform.position.z);

		}
		else if(_sharkNumber == 3)
		{
			_skarkPlayer[1].gameObject.transform.position = new Vector3(-53.02177f, _underWaterShark.gameObject.transform.position.y, _underWaterShark.gameObject.transform.position.z);
			_skarkPlayer[3].gameObject.transform.position = new Vector3(-53.02177f, _underWaterShark.gameObject.transform.position.y, _underWaterShark.gameObject.transform.position.z);
		}
		else if(_sharkNumber == 4)
		{
			_skarkPlayer[4].gameObject.transform.position = new Vector3(-53.02177f, _underWaterShark.gameObject.transform.position.y, _underWaterShark.gameObject.transform.position.z);
			_skarkPlayer[2].gameObject.transform.position = new Vector3(-53.02177f, _underWaterShark.gameObject.transform.position.y, _underWaterShark.gameObject.transform.position.z);
		}
		else if(_sharkNumber == 5)
		{
			_skarkPlayer[3].gameObject.transform.position = new Vector3(-53.02177f, _underWaterShark.gameObject.transform.position.y, _underWaterShark.gameObject.transform.position.z);
		}
	}

	/// <summary>
	/// Opens the carousel at shark 1. Store labels and locks are refreshed first, then the
	/// selection page slides in and the models appear 0.2 s later.
	/// </summary>
	public void SharkSelection()
	{
		CheckShark();

		SharkCheck();

		_sharkNumber = 1;
		_prevBtn.gameObject.SetActive(false);
		_surface = true;
		_sharkSelection.MoveInGUI();
		_playGame.MoveOutGUI();
		//CHANGESHARK FUNCTION
		ChangeShark(2);
		Invoke("SharkOn", 0.2f);
		
		
		StaticVariables.sv_showShark++;

		// Sets the all-unlocked flag only when all four paid sharks are stored as bought. It is
		// never cleared here.
		if(PlayerPrefs.GetInt(SharkGameEnum._sharkBought[0]) == 1 &&
		   PlayerPrefs.GetInt(SharkGameEnum._sharkBought[1]) == 1 &&
		   PlayerPrefs.GetInt(SharkGameEnum._sharkBought[2]) == 1 &&
		   PlayerPrefs.GetInt(SharkGameEnum._sharkBought[3]) == 1)
		{
			StaticVariables.sv_allSharksUnlocked = true;
		}

			Btn_Video.gameObject.SetActive(true);

			iTween.ScaleTo(MoreGamesIconObj.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.easeInOutSine));
	}
	
	/// <summary>
	/// Slides the underwater shark from x -53.02177 to the centre x -4.425316 over one second,
	/// while the display page replaces the play page.
	/// </summary>
	public void SharkDisplay()
	{
		_underSea = true;
		_underWaterShark.gameObject.transform.position = new Vector3(-53.02177f, _underWaterShark.gameObject.transform.position.y, _underWaterShark.gameObject.transform.position.z);
		_playGame.MoveOutGUI();
		_sharkDisplay.MoveInGUI();
		
		iTween.MoveTo(_underWaterShark.gameObject, iTween.Hash("x", -4.425316f, "time", (1), "delay", (0), "easetype", iTween.EaseType.easeInOutSine));
	}
	
	/// <summary>
	/// Leaves shark selection or shark display for the play page. Every shark page moves out, and
	/// the models are hidden after 1 s.
	/// </summary>
	public void BackToTheme()
	{
		Invoke("SharkOff", 1);
		_lock.GetComponent<GUITexture>().enabled = false;
		print("back surface: " + _surface);
		_sharkSelection.MoveOutGUI();
		_sharkDisplay.MoveOutGUI();
		_playGame.MoveInGUI();
		
		_shark1.MoveOutGUI();
		_shark2.MoveOutGUI();
		_shark3.MoveOutGUI();
		_shark4.MoveOutGUI();
		_shark5.MoveOutGUI();
		
		// Only when coming from the carousel: the centred shark slides right to x 100, and
		// SetSharkPosi then parks all five. The buy panel slides out to local x 1500.
		if(_surface)
		{
			_surface = false;
			if(_sharkNumber == 1)
			{
				iTween.MoveTo(_skarkPlayer[0].gameObject, iTween.Hash("x", 100, "time", (1), "delay", (0), "easetype", iTween.EaseType.easeInOutSine, "OnComplete", "SetSharkPosi", "OnCompleteTarget", this.gameObject));

			}
			else if(_sharkNumber == 2)
			{
				iTween.MoveTo(_skarkPlayer[1].gameObject, iTween.Hash("x", 100, "time", (1), "delay", (0), "easetype", iTween.EaseType.easeInOutSine, "OnComplete", "SetSharkPosi", "OnCompleteTarget", this.gameObject));

			}
			else if(_sharkNumber == 3)
			{
				iTween.MoveTo(_skarkPlayer[2].gameObject, iTween.Hash("x", 100, "time", (1), "delay", (0), "easetype", iTween.EaseType.easeInOutSine, "OnComplete", "SetSharkPosi", "OnCompleteTarget", this.gameObject));
			}
			else if(_sharkNumber == 4)
			{
				iTween.MoveTo(_skarkPlayer[3].gameObject, iTween.Hash("x", 100, "time", (1), "delay", (0), "easetype", iTween.EaseType.easeInOutSine, "OnComplete", "SetSharkPosi", "OnCompleteTarget", this.gameObject));
			}
			else if(_sharkNumber == 5)
			{
				iTween.MoveTo(_skarkPlayer[4].gameObject, iTween.Hash("x", 100, "time", (1), "delay", (0), "easetype", iTween.EaseType.easeInOutSine, "OnComplete", "SetSharkPosi", "OnCompleteTarget", this.gameObject));
			}
			iTween.MoveTo(Panel_BuyShark2.gameObject, iTween.Hash("x", 1500, "time", (1), "delay", (0), "islocal", true, "easetype", iTween.EaseType.easeInOutSine));
		}

		Btn_Video.gameObject.SetActive(false);
		iTween.ScaleTo(MoreGamesIconObj.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.easeInOutSine));
	}
	
	/// <summary>
	/// Moves one shark forward. The button stays hidden at shark 5, and ChangeShark has no branch
	/// outside 1 to 5.
	/// </summary>
	public void NextButton()
	{
		_buttonPressed = true;
		_sharkNumber++;
		ChangeShark(1);
	}

	public void PrevButton()
	{
		_buttonPressed = true;
		_sharkNumber--;
		ChangeShark(0);
	}

	/// <summary>
	/// Shows the shark at _sharkNumber and slides the one just left out to x 100, with
	/// TitlePosiReset as its completion callback. An argument of 1 means Next, so the outgoing
	/// shark is index n - 2. An argument of 0 means Prev, so it is index n.
	/// </summary>
	public void ChangeShark(int _nextButton)
	{
		// The lock is checked now and again after the 1 s slide, so a purchase made while the
		// slide runs is still reflected.
		CheckLockUI();
		if(_sharkNumber > 1)
		{
			_prevBtn.gameObject.SetActive(true);
		}
		else
		{
			_prevBtn.gameObject.SetActive(false);
		}
		
		if(_sharkNumber < 5)
		{
			_nextBtn.gameObject.SetActive(true);
		}
		else
		{
			_nextBtn.gameObject.SetActive(false);
		}
			// Example: at shark 2, Next makes the number 3, so [2] slides to -4.425316 and [1]
			// slides to 100. On completion TitlePosiReset, seeing 3, parks [1] and [3] at
			// -53.02177.
			if(_sharkNumber == 1)
			{
				iTween.MoveTo(_skarkPlayer[0].gameObject, iTween.Hash("x", -4.425316f, "time", (1), "delay", (0), "easetype", iTween.EaseType.easeInOutSine));
				Invoke("CheckLockUI", 1);
				_shark1.MoveInGUI();
				_shark2.MoveOutGUI();
				_shark3.MoveOutGUI();
				_shark4.MoveOutGUI();
				_shark5.MoveOutGUI();

				// The buy panel sits at local x 372 only for shark 2. Every other position sends
				// it to 1500, except going back from 4 to 3, where it is already out.
				iTween.MoveTo(Panel_BuyShark2.gameObject, iTween.Hash("x", 1500, "time", 1, "delay", 0, "islocal", true, "easetype", iTween.EaseType.easeInOutSine));

				if(_buttonPressed)
				{
					if(_nextButton == 1)
					{
						iTween.MoveTo(_skarkPlayer[0].gameObject, iTween.Hash("x", 100, "time", (1), "delay", (0), "easetype", iTween.EaseType.easeInOutSine, "OnComplete", "TitlePosiReset", "OnCompleteTarget", this.gameObject));
					}
					else if(_nextButton == 0)
					{
						iTween.MoveTo(_skarkPlayer[1].gameObject, iTween.Hash("x", 100, "time", (1), "delay", (0), "easetype", iTween.EaseType.easeInOutSine, "OnComplete", "TitlePosiReset", "OnCompleteTarget", this.gameObject));
					}
				}
			}
			else if(_sharkNumber == 2)
			{
				iTween.MoveTo(_skarkPlayer[1].gameObject, iTween.Hash("x", -4.425316f, "time", (1), "delay", (0), "easetype", iTween.EaseType.easeInOutSine));
				Invoke("CheckLockUI", 1);
				iTween.MoveTo(Panel_BuyShark2.gameObject, iTween.Hash("x", 372, "time", (1), "delay", (0), "islocal", true, "easetype", iTween.EaseType.easeInOutSine));
				_shark2.MoveInGUI();
				_shark4.MoveOutGUI();
				_shark5.MoveOutGUI();
				if(_nextButton == 1)
				{
					iTween.MoveTo(_skarkPlayer[0].gameObject, iTween.Hash("x", 100, "time", (1), "delay", (0), "easetype", iTween.EaseType.easeInOutSine, "OnComplete", "TitlePosiReset", "OnCompleteTarget", this.gameObject));
					_shark1.MoveOutGUI();
				}
				else if(_nextButton == 0)
				{
					iTween.MoveTo(_skarkPlayer[2].gameObject, iTween.Hash("x", 100, "time", (1), "delay", (0), "easetype", iTween.EaseType.easeInOutSine, "OnComplete", "TitlePosiReset", "OnCompleteTarget", this.gameObject));
					_shark3.MoveOutGUI();
				}
				

			}
			else if(_sharkNumber == 3)
			{
				iTween.MoveTo(_skarkPlayer[2].gameObject, iTween.Hash("x", -4.425316f, "time", (1), "delay", (0), "easetype", iTween.EaseType.easeInOutSine));
				Invoke("CheckLockUI", 1);
				_shark1.MoveOutGUI();
				_shark3.MoveInGUI();
				_shark5.MoveOutGUI();
				
				if(_nextButton == 1)
				{
					iTween.MoveTo(_skarkPlayer[1].gameObject, iTween.Hash("x", 100, "time", (1), "delay", (0), "easetype", iTween.EaseType.easeInOutSine, "OnComplete", "TitlePosiReset", "OnCompleteTarget", this.gameObject));
					_shark2.MoveOutGUI();
					iTween.MoveTo(Panel_BuyShark2.gameObject, iTween.Hash("x", 1500, "time", (1), "delay", (0), "islocal", true, "easetype", iTween.EaseType.easeInOutSine));
				}
				else if(_nextButton == 0)
				{
					iTween.MoveTo(_skarkPlayer[3].gameObject, iTween.Hash("x", 100, "time", (1), "delay", (0), "easetype", iTween.EaseType.easeInOutSine, "OnComplete", "TitlePosiReset", "OnCompleteTarget", this.gameObject));
					_shark4.MoveOutGUI();
				}

			}
			else if(_sharkNumber == 4)
			{
				iTween.MoveTo(_skarkPlayer[3].gameObject, iTween.Hash("x", -4.425316f, "time", (1), "delay", (0), "easetype", iTween.EaseType.easeInOutSine));
				Invoke("CheckLockUI", 1);
				_shark1.MoveOutGUI();
				_shark2.MoveOutGUI();
				_shark4.MoveInGUI();
				iTween.MoveTo(Panel_BuyShark2.gameObject, iTween.Hash("x", 1500, "time", (1), "delay", (0), "islocal", true, "easetype", iTween.EaseType.easeInOutSine));
				if(_nextButton == 1)
				{
					iTween.MoveTo(_skarkPlayer[2].gameObject, iTween.Hash("x", 100, "time", (1), "delay", (0), "easetype", iTween.EaseType.easeInOutSine, "OnComplete", "TitlePosiReset", "OnCompleteTarget", this.gameObject));
					_shark3.MoveOutGUI();
				}
				else if(_nextButton == 0)
				{
					iTween.MoveTo(_skarkPlayer[4].gameObject, iTween.Hash("x", 100, "time", (1), "delay", (0), "easetype", iTween.EaseType.easeInOutSine, "OnComplete", "TitlePosiReset", "OnCompleteTarget", this.gameObject));
					_shark5.MoveOutGUI();
				}

			}
			else if(_sharkNumber == 5)
			{
				iTween.MoveTo(_skarkPlayer[4].gameObject, iTween.Hash("x", -4.425316f, "time", (1), "delay", (0), "easetype", iTween.EaseType.easeInOutSine));
				Invoke("CheckLockUI", 1);
				_shark1.MoveOutGUI();
				_shark2.MoveOutGUI();
				_shark3.MoveOutGUI();
				
				iTween.MoveTo(Panel_BuyShark2.gameObject, iTween.Hash("x", 1500, "time", (1), "delay", (0), "islocal", true, "easetype", iTween.EaseType.easeInOutSine));
				_shark5.MoveInGUI();
				if(_nextButton == 1)
				{
					iTween.MoveTo(_skarkPlayer[3].gameObject, iTween.Hash("x", 100, "time", (1), "delay", (0), "easetype", iTween.EaseType.easeInOutSine, "OnComplete", "TitlePosiReset", "OnCompleteTarget", this.gameObject));
					_shark4.MoveOutGUI();
				}

			}
		

	}
	
	/// <summary>
	/// Parks every shark at x -63.02177 after BackToTheme slides the centred one away, so the
	/// carousel can start again from the left.
	/// </summary>
	private void SetSharkPosi() {
		print("SetSharkPosi Called");
		_skarkPlayer[0].gameObject.transform.position = new Vector3(-63.02177f, _underWaterShark.gameObject.transform.position.y, _underWaterShark.gameObject.transform.position.z);
		_skarkPlayer[1].gameObject.transform.position = new Vector3(-63.02177f, _underWaterShark.gameObject.transform.position.y, _underWaterShark.gameObject.transform.position.z);
		_skarkPlayer[2].gameObject.transform.position = new Vector3(-63.02177f, _underWaterShark.gameObject.transform.position.y, _underWaterShark.gameObject.transform.position.z);
		_skarkPlayer[3].gameObject.transform.position = new Vector3(-63.02177f, _underWaterShark.gameObject.transform.position.y, _underWaterShark.gameObject.transform.position.z);
		_skarkPlayer[4].gameObject.transform.position = new Vector3(-63.02177f, _underWaterShark.gameObject.transform.position.y, _underWaterShark.gameObject.transform.position.z);
		
	}
	
	/// <summary>
	/// Spends in-game cash on sharks 2 to 5 for 5000, 10000, 15000 and 20000, storing the bought
	/// flag at _sharkBought[sharkbuy - 2]. Example: with 12000 cash, buying shark 3 leaves 2000,
	/// but shark 4 then shows the not-enough-money popup. Other numbers change nothing except the
	/// SharkCheck refresh.
	/// </summary>
	public void BuyShark(int sharkbuy)
	{
		// A shark already bought is not sold again.
		if(sharkbuy >= 2 && sharkbuy <= 5 && PlayerPrefs.GetInt(SharkGameEnum._sharkBought[sharkbuy - 2]) == 1)
			return;
		if(sharkbuy == 2)
		{
			if(PlayerPrefs.GetInt(SharkGameEnum._inGameCash) >= 5000)
			{
				PlayerPrefs.SetInt(SharkGameEnum._inGameCash, PlayerPrefs.GetInt(SharkGameEnum._inGameCash) - 5000);
				PlayerPrefs.SetInt(SharkGameEnum._sharkBought[0], 1);
				iTween.FadeTo(_sharkBougt.gameObject, iTween.Hash("alpha", 1, "time", 0.5, "delay", 0, "easetype", iTween.EaseType.easeInOutSine,
				                                                  "Oncomplete","PopUpClose", "OnCompleteTarget",this.gameObject));
				_lock.GetComponent<GUITexture>().enabled = false;
			}
			else
			{
				iTween.FadeTo(_notEnoughMoney.gameObject, iTween.Hash("alpha", 1, "time", 0.5, "delay", 0, "easetype", iTween.EaseType.easeInOutSine,
				                                                      "Oncomplete","PopUpClose", "OnCompleteTarget",this.gameObject));
			}
			
		}
		else if(sharkbuy == 3)
		{
			if(PlayerPrefs.GetInt(SharkGameEnum._inGameCash) >= 10000)
			{
				PlayerPrefs.SetInt(SharkGameEnum._inGameCash, PlayerPrefs.GetInt(SharkGameEnum._inGameCash) - 10000);
				PlayerPrefs.SetInt(SharkGameEnum._sharkBought[1], 1);
				iTween.FadeTo(_sharkBougt.gameObject, iTween.Hash("alpha", 1, "time", 0.5, "delay", 0, "easetype", iTween.EaseType.easeInOutSine,
				                                                  "Oncomplete","PopUpClose", "OnCompleteTarget",this.gameObject));
				_lock.GetComponent<GUITexture>().enabled = false;
			}
			else
			{
				iTween.FadeTo(_notEnoughMoney.gameObject, iTween.Hash("alpha", 1, "time", 0.5, "delay", 0, "easetype", iTween.EaseType.easeInOutSine,
				                                                      "Oncomplete","PopUpClose", "OnCompleteTarget",this.gameObject));
			}
		}
		else if(sharkbuy == 4)
		{
			if(PlayerPrefs.GetInt(SharkGameEnum._inGameCash) >= 15000)
			{
				PlayerPrefs.SetInt(SharkGameEnum._inGameCash, PlayerPrefs.GetInt(SharkGameEnum._inGameCash) - 15000);
				PlayerPrefs.SetInt(SharkGameEnum._sharkBought[2], 1);
				iTween.FadeTo(_sharkBougt.gameObject, iTween.Hash("alpha", 1, "time", 0.5, "delay", 0, "easetype", iTween.EaseType.easeInOutSine,
				                                                  "Oncomplete","PopUpClose", "OnCompleteTarget",this.gameObject));
				_lock.GetComponent<GUITexture>().enabled = false;
			}
			else
			{
				iTween.FadeTo(_notEnoughMoney.gameObject, iTween.Hash("alpha", 1, "time", 0.5, "delay", 0, "easetype", iTween.EaseType.easeInOutSine,
				                                                      "Oncomplete","PopUpClose", "OnCompleteTarget",this.gameObject));
			}
		}
		else if(sharkbuy == 5)
		{
			if(PlayerPrefs.GetInt(SharkGameEnum._inGameCash) >= 20000)
			{
				PlayerPrefs.SetInt(SharkGameEnum._inGameCash, PlayerPrefs.GetInt(SharkGameEnum._inGameCash) - 20000);
				PlayerPrefs.SetInt(SharkGameEnum._sharkBought[3], 1);
				iTween.FadeTo(_sharkBougt.gameObject, iTween.Hash("alpha", 1, "time", 0.5, "delay", 0, "easetype", iTween.EaseType.easeInOutSine,
				                                                  "Oncomplete","PopUpClose", "OnCompleteTarget",this.gameObject));
				_lock.GetComponent<GUITexture>().enabled = false;
			}
			else
			{
				iTween.FadeTo(_notEnoughMoney.gameObject, iTween.Hash("alpha", 1, "time", 0.5, "delay", 0, "easetype", iTween.EaseType.easeInOutSine,
				                                                      "Oncomplete","PopUpClose", "OnCompleteTarget",this.gameObject));
			}
		}
		
		
		// Refreshes the store labels on every path, so a purchase that just succeeded removes its
		// price and buy button straight away.
		SharkCheck();
		
	}
	
	/// <summary>
	/// Fades both popups out after a 0.2 s pause. It runs as the completion callback of each popup
	/// fade-in.
	/// </summary>
	private void PopUpClose()
	{
		iTween.FadeTo(_notEnoughMoney.gameObject, iTween.Hash("alpha", 0, "time", 0.5, "delay", 0.2f, "easetype", iTween.EaseType.easeInOutSine,
		                                                  "Oncomplete","PopUpClose", "OnCompleteTarget",this.gameObject));
		
		iTween.FadeTo(_sharkBougt.gameObject, iTween.Hash("alpha", 0, "time", 0.5, "delay", 0.2f, "easetype", iTween.EaseType.easeInOutSine,
		                                                  "Oncomplete","PopUpClose", "OnCompleteTarget",this.gameObject));
		
	}
	
	/// <summary>
	/// Only hides the price, buy button and bubble of bought sharks and never shows them again.
	/// Unbought items keep whatever state the scene gives them.
	/// </summary>
	public void SharkCheck()
	{
		if(PlayerPrefs.GetInt(SharkGameEnum._sharkBought[0]) == 1)
		{
			_shark2Price.text = "";
			buy1.GetComponent<GUITexture>().enabled = false;
			_shark2Bubble.GetComponent<GUITexture>().enabled = false;
		}
		
		if(PlayerPrefs.GetInt(SharkGameEnum._sharkBought[1]) == 1)
		{
			_shark3Price.text = "";
			buy2.GetComponent<GUITexture>().enabled = false;
			_shark3Bubble.GetComponent<GUITexture>().enabled = false;
		}
		if(PlayerPrefs.GetInt(SharkGameEnum._sharkBought[2]) == 1)
		{
			_shark4Price.text = "";
			buy3.GetComponent<GUITexture>().enabled = false;
			_shark4Bubble.GetComponent<GUITexture>().enabled = false;
		}
		if(PlayerPrefs.GetInt(SharkGameEnum._sharkBought[3]) == 1)
		{
			_shark5Price.text = "";
			buy4.GetComponent<GUITexture>().enabled = false;
			_shark5Bubble.GetComponent<GUITexture>().enabled = false;
		}
		
	}
	
	/// <summary>
	/// Shows the lock texture for an unbought shark at the current position. Shark 1 is always
	/// free.
	/// </summary>
	public void CheckLockUI()
	{
		if(_sharkNumber == 1)
		{
			_lock.GetComponent<GUITexture>().enabled = false;
			
		}
		else if(_sharkNumber == 2)
		{

			if(PlayerPrefs.GetInt(SharkGameEnum._sharkBought[0]) == 1)
			{
				_lock.GetComponent<GUITexture>().enabled = false;
				// Panel_BuyShark2 is deactivated here, and this class never sets it active again.
				Panel_BuyShark2.gameObject.SetActive(false);
			}
			else
			{
				_lock.GetComponent<GUITexture>().enabled = true;
			}

			
		}
		else if(_sharkNumber == 3)
		{
			if(PlayerPrefs.GetInt(SharkGameEnum._sharkBought[1]) == 1)
			{
				_lock.GetComponent<GUITexture>().enabled = false;
			}
			else
			{
				_lock.GetComponent<GUITexture>().enabled = true;
			}

		}
		else if(_sharkNumber == 4)
		{
			if(PlayerPrefs.GetInt(SharkGameEnum._sharkBought[2]) == 1)
			{
				_lock.GetComponent<GUITexture>().enabled = false;
			}
			else
			{
				_lock.GetComponent<GUITexture>().enabled = true;
			}

		}
		else if(_sharkNumber == 5)
		{
			if(PlayerPrefs.GetInt(SharkGameEnum._sharkBought[3]) == 1)
			{
				_lock.GetComponent<GUITexture>().enabled = false;
			}
			else
			{
				_lock.GetComponent<GUITexture>().enabled = true;
			}

		}
	}
	
	/// <summary>
	/// Hides every shark body and its teeth. Menu transitions call it with a one-second delay.
	/// </summary>
	private void SharkOff()
	{
		
		for(int i=0; i<_sharkVisible.Length; i++) {
			_sharkVisible[i].GetComponent<Renderer>().enabled = false;
			_sharkTeeth[i].gameObject.SetActive(false);
		}
	}
	/// <summary>
	/// Shows every shark body and its teeth. SharkSelection calls it 0.2 s after the carousel
	/// opens.
	/// </summary>
	private void SharkOn()
	{
		for(int i=0; i<_sharkVisible.Length; i++) {
			_sharkVisible[i].GetComponent<Renderer>().enabled = true;
			_sharkTeeth[i].gameObject.SetActive(true);
		}
	}

	public void ShowSharkPopup()
	{
		mg_showSharkBuy.SetActive(true);
	}

	public void RemovePopUp()
	{
		mg_showSharkBuy.SetActive(false);
	}

	public void RateGameNow()
	{
		mg_showRateMe.SetActive(true);
	}
	
	public void RateYes()
	{
		// The stored string "true" is exactly what Start compares against to stop the rating
		// prompt.
		PlayerPrefs.SetString(SharkGameEnum._ratedGame, "true");
		mg_showRateMe.SetActive(false);
	}
	
	public void RateNo()
	{
		mg_showRateMe.SetActive(false);
	}
	
	/// <summary>
	/// Asks the HideWhenUnlocked component to refresh its unlock state before the carousel opens.
	/// </summary>
	public void CheckShark()
	{
		mscript_checkSharks.UnlockCheck();
	}

	/// <summary>
	/// PlayerPrefs key for the number of rewarded videos still needed to unlock shark 2. It counts
	/// down from 5.
	/// </summary>
	public static string videosKey = "videosWatched";
	/// <summary>
	/// Seeds the counter with 5 on first run only, so progress carries across sessions.
	/// </summary>
	void  CheckForVideoAvailablity()
	{
		if(!PlayerPrefs.HasKey(videosKey))
			PlayerPrefs.SetInt(videosKey, 5);
		
		SetVideoCount();
	}
	
	/// <summary>
	/// Updates the label only while videos remain. At zero or below the label keeps its last text.
	/// </summary>
	void SetVideoCount()
	{
		if(PlayerPrefs.GetInt(videosKey) > 0)
		{
			Text_5Video.text = "Watch " + PlayerPrefs.GetInt(videosKey, 5)+" Videos to\nUnlock the Shark";
		}
	}

	public void WatchVideo(int type)
	{
		selectedVideoType = type;
		
	}
	
	/// <summary>
	/// Counts one watched video and returns the remaining count as text. Example: at 5 it stores 4
	/// and the label reads "Watch 4 Videos". When the count reaches zero or below, shark 2 is
	/// stored as bought, the bought popup is shown and the lock is refreshed.
	/// </summary>
	public string watchSuccess()
	{
		Debug.Log("watchSuccess::");
		int videosToWatch = PlayerPrefs.GetInt(videosKey, 5);
		videosToWatch--;
		
		PlayerPrefs.SetInt(videosKey, videosToWatch);
		SetVideoCount();
		Debug.Log ("Videos To watch:: " + PlayerPrefs.GetInt(videosKey, 5));

		if(PlayerPrefs.GetInt(videosKey, 5) <= 0)
		{
			PlayerPrefs.SetInt(SharkGameEnum._sharkBought[0], 1);
			
			iTween.FadeTo(_sharkBougt.gameObject, iTween.Hash("alpha", 1, "time", 0.5, "delay", 0, "easetype", iTween.EaseType.easeInOutSine,
			                                                  "Oncomplete","PopUpClose", "OnCompleteTarget",this.gameObject));
			
			_lock.GetComponent<GUITexture>().enabled = false;
			
			CheckLockUI();
		}
		
		return (PlayerPrefs.GetInt(videosKey, 5)+"");
	}
}

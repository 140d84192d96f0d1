/*
 * Exercises the main menu through command strings and saved preferences. The areas covered are the
 * launch counter and rate-me prompt, page slides, the shark picker, purchases, video unlocks and
 * the lock shown for each shark. Values the menu reads, such as cash or bought flags, are written
 * before the scene loads. NewRun clears the started flag so that the next load in the same test
 * counts as a fresh run of the game.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
	public MenuTests()
	{
		PlayerPrefs.SetInt("FirstTimeGameLaunch", 1);
	}

	/// <summary>
	/// Without this reset, repeated loads within one test are counted as a single launch, as the
	/// first assertions show.
	/// </summary>
	static void NewRun()
	{
		StaticVariables.sv_gameStarted = false;
	}

	[Fact]
	public void LaunchesAreCountedOncePerRunAndEvenOnesAskForRatingUntilRated()
	{
		// Two loads in one run leave the open count at 1.
		Run("load MainMenu", "load MainMenu", "wait 2.1");
		Assert.Equal(1, PlayerPrefs.GetInt(SharkGameEnum._noOfOpen));
		Assert.False(Find("mg_showRateMe").activeSelf);
		NewRun();
		// On the second launch, an even count, the prompt is still hidden at 1.9 s and visible by
		// 2.1 s.
		Run("load MainMenu", "wait 1.9");
		Assert.False(Find("mg_showRateMe").activeSelf);
		Run("wait 0.2");
		Assert.True(Find("mg_showRateMe").activeSelf);
		// Declining hides the prompt but records no rating.
		Run("call MenuManager RateNo");
		Assert.False(Find("mg_showRateMe").activeSelf);
		Assert.NotEqual("true", PlayerPrefs.GetString(SharkGameEnum._ratedGame));
		Run("call MenuManager RateGameNow", "call MenuManager RateYes");
		Assert.False(Find("mg_showRateMe").activeSelf);
		NewRun();
		// Seeding the count at 3 makes this the fourth launch, an even one. The prompt stays
		// hidden, which shows the earlier RateYes is remembered.
		PlayerPrefs.SetInt(SharkGameEnum._noOfOpen, 3);
		Run("load MainMenu", "wait 2.1");
		Assert.Equal(4, PlayerPrefs.GetInt(SharkGameEnum._noOfOpen));
		Assert.False(Find("mg_showRateMe").activeSelf);
	}

	[Fact]
	public void PageButtonsSlideThePagesAndTheTitleAndCoinsStayCurrent()
	{
		Run("load MainMenu", "wait 1.1");
		Assert.Equal(0.5f, X("_menuPage"), 3);
		Assert.Equal(1.5f, X("_playGame"), 3);
		// After each slide the page brought in sits at 0.5 and the page it replaced at 1.5.
		Run("call MenuManager PlayButton", "wait 1.1");
		Assert.Equal(0.5f, X("_playGame"), 3);
		Assert.Equal(1.5f, X("_menuPage"), 3);
		Run("wait 1");
		// A second after the play page opens, the title has left 0.2; MenuUI later brings it back
		// to 0.2.
		Assert.Equal(3.710352f, X("_menuTitle"), 3);
		Run("call MenuManager SettingsButton", "wait 1.3");
		Assert.Equal(0.5f, X("_settingsPage"), 3);
		Assert.Equal(Vector3.one, Find("_bubblePanel").transform.localScale);
		Run("call MenuManager StoreButton", "wait 1.1");
		Assert.Equal(0.5f, X("_storePage"), 3);
		Assert.Equal(1.5f, X("_settingsPage"), 3);
		Run("call MenuManager MenuUI", "wait 1.1");
		Assert.Equal(0.5f, X("_menuPage"), 3);
		Assert.Equal(0.2f, X("_menuTitle"), 3);
		// Cash is written after the menu is already running, and the label shows it 0.1 s later.
		// The text is therefore refreshed from preferences while the menu runs, not only when it
		// loads.
		PlayerPrefs.SetInt(SharkGameEnum._inGameCash, 1234);
		Run("wait 0.1");
		Assert.Equal("1234", Get<GUIText>("_cashText").text);
	}

	[Fact]
	public void PickerOpensAtStartWhenAskedAndStepsThroughSharks()
	{
		// Setting this static before loading makes the menu open on shark selection, with shark 1
		// in view and the previous button hidden.
		StaticVariables._goToMenu = "SharkSelection";
		Run("load MainMenu", "wait 1.1");
		Assert.Equal(-4.425316f, X("Shark1"), 3);
		Assert.True(Get<Renderer>("Shark1").enabled);
		Assert.False(Find("_prevBtn").activeSelf);
		// NextButton raises the shark number to 2, slides shark 2 into the slot shark 1 held and
		// moves shark 1 aside. Shark 2 is unbought here, so the lock shows.
		Run("call MenuManager NextButton", "wait 1.1");
		Assert.Equal(2, MenuManager._sharkNumber);
		Assert.Equal(-4.425316f, X("Shark2"), 3);
		Assert.Equal(-53.02177f, X("Shark1"), 3);
		Assert.True(Get<GUITexture>("_lock").enabled);
		Assert.True(Find("_prevBtn").activeSelf);
		Run("call MenuManager PrevButton", "wait 1.1");
		Assert.Equal(-4.425316f, X("Shark1"), 3);
		Assert.Equal(-53.02177f, X("Shark2"), 3);
		Assert.False(Get<GUITexture>("_lock").enabled);
		Run("call MenuManager ShowSharkPopup");
		Assert.True(Find("mg_showSharkBuy").activeSelf);
		// Leaving the picker moves shark 1 further aside, turns off its renderer and leaves the
		// video button inactive.
		Run("call MenuManager RemovePopUp", "call MenuManager BackToTheme", "wait 1.1");
		Assert.False(Find("mg_showSharkBuy").activeSelf);
		Assert.Equal(-63.02177f, X("Shark1"), 3);
		Assert.False(Get<Renderer>("Shark1").enabled);
		Assert.False(Find("Btn_Video").activeSelf);
		Run("call MenuManager SharkDisplay", "wait 1.1");
		Assert.Equal(-4.425316f, X("_underWaterShark"), 3);
		Assert.Equal(0.5f, X("_sharkDisplay"), 3);
	}

	[Fact]
	public void BuyingASharkTakesItsPriceAndShowsAFadingPopup()
	{
		PlayerPrefs.SetInt(SharkGameEnum._inGameCash, 12000);
		// With 12000 cash, shark 3 costs 10000 and leaves 2000. Its flag is at index 1, because
		// shark n uses index n - 2.
		Run("load MainMenu", "wait 0.1", "call MenuManager BuyShark 3", "wait 0.1");
		Assert.Equal(2000, PlayerPrefs.GetInt(SharkGameEnum._inGameCash));
		Assert.Equal(1, PlayerPrefs.GetInt(SharkGameEnum._sharkBought[1]));
		Assert.True(Get<GUITexture>("_sharkBougt").color.a > 0f);
		Run("wait 2");
		Assert.Equal(0f, Get<GUITexture>("_sharkBougt").color.a);
		// Once the fade is over, exactly one tween component remains on the popup.
		Assert.Single(Find("_sharkBougt").GetComponents<iTween>());
		// Shark 4 costs 15000, more than the 2000 left, so cash and flag stay unchanged and the
		// not-enough-money popup fades in.
		Run("call MenuManager BuyShark 4", "wait 0.1");
		Assert.Equal(2000, PlayerPrefs.GetInt(SharkGameEnum._inGameCash));
		Assert.Equal(0, PlayerPrefs.GetInt(SharkGameEnum._sharkBought[2]));
		Assert.True(Get<GUITexture>("_notEnoughMoney").color.a > 0f);
		PlayerPrefs.SetInt(SharkGameEnum._inGameCash, 10000);
		// Buying shark 3 again with 10000 takes nothing, so an owned shark is not charged twice.
		Run("call MenuManager BuyShark 3", "wait 0.1");
		Assert.Equal(10000, PlayerPrefs.GetInt(SharkGameEnum._inGameCash));
		Assert.False(Get<GUITexture>("buy2").enabled);
	}

	[Fact]
	public void AllSharksBoughtHideTheirBuyButtons()
	{
		// With every bought flag set, the single buy button is hidden. Buy-all stays visible until
		// the island count is also 5, as the second load shows.
		foreach (string bought in SharkGameEnum._sharkBought)
			PlayerPrefs.SetInt(bought, 1);
		Run("load MainMenu", "wait 0.1");
		Assert.False(Find("Btn_BuyShark").activeSelf);
		Assert.True(Find("Btn_BuyAll").activeSelf);
		// SharkSelection hides the buy textures and bubbles and sets the all-unlocked static.
		Run("call MenuManager SharkSelection");
		Assert.False(Get<GUITexture>("buy1").enabled);
		Assert.False(Get<GUITexture>("_shark5Bubble").enabled);
		Assert.True(StaticVariables.sv_allSharksUnlocked);
		PlayerPrefs.SetInt(SharkGameEnum._islandUnlocked, 5);
		Run("load MainMenu", "wait 0.1");
		Assert.False(Find("Btn_BuyAll").activeSelf);
	}

	[Fact]
	public void FiveWatchedVideosUnlockSharkTwo()
	{
		// WatchVideo 2 stores the video type, and the label counts down from 5 with each success.
		Run("load MainMenu", "wait 0.1", "call MenuManager WatchVideo 2");
		Assert.Equal(2, MenuManager.selectedVideoType);
		Assert.Equal("Watch 5 Videos to\nUnlock the Shark", Get<Text>("Text_5Video").text);
		Run("call MenuManager watchSuccess", "call MenuManager watchSuccess", "call MenuManager watchSuccess", "call MenuManager watchSuccess");
		Assert.Equal("Watch 1 Videos to\nUnlock the Shark", Get<Text>("Text_5Video").text);
		Assert.Equal(0, PlayerPrefs.GetInt(SharkGameEnum._sharkBought[0]));
		// The fifth success reports a return of 0 and sets shark 2's bought flag, which is index
		// 0.
		Assert.Contains("returned 0", Run("call MenuManager watchSuccess"));
		Assert.Equal(1, PlayerPrefs.GetInt(SharkGameEnum._sharkBought[0]));
		Run("load MainMenu", "wait 0.1");
		// Reloading after the unlock resets the saved video count to 0.
		Assert.Equal(0, PlayerPrefs.GetInt(MenuManager.videosKey));
	}

	[Theory]
	[InlineData(2, 5000)]
	[InlineData(3, 10000)]
	[InlineData(4, 15000)]
	[InlineData(5, 20000)]
	public void EachSharkCostsItsPriceExactly(int shark, int price)
	{
		// One coin short leaves the shark unbought, while the exact price buys it and leaves 0.
		// For shark 4 that means 14999 fails and 15000 succeeds.
		PlayerPrefs.SetInt(SharkGameEnum._inGameCash, price - 1);
		Run("load MainMenu", "call MenuManager BuyShark " + shark);
		Assert.Equal(0, PlayerPrefs.GetInt(SharkGameEnum._sharkBought[shark - 2]));
		PlayerPrefs.SetInt(SharkGameEnum._inGameCash, price);
		Run("call MenuManager BuyShark " + shark);
		Assert.Equal(1, PlayerPrefs.GetInt(SharkGameEnum._sharkBought[shark - 2]));
		Assert.Equal(0, PlayerPrefs.GetInt(SharkGameEnum._inGameCash));
	}

	[Theory]
	[InlineData(1, false, false)]
	[InlineData(2, false, true)]
	[InlineData(2, true, false)]
	[InlineData(3, true, false)]
	[InlineData(4, false, true)]
	[InlineData(5, true, false)]
	public void OnlyAnUnboughtSharkShowsTheLock(int shark, bool bought, bool locked)
	{
		// Shark 1 has no bought flag, so only sharks 2 to 5 seed one. Across these cases the lock
		// shows only for an unbought shark above 1.
		if (shark > 1)
			PlayerPrefs.SetInt(SharkGameEnum._sharkBought[shark - 2], bought ? 1 : 0);
		Run("load MainMenu");
		// The number is set after loading so that CheckLockUI reads this shark, not whichever one
		// the menu chose on start.
		MenuManager._sharkNumber = shark;
		Run("call MenuManager CheckLockUI");
		Assert.Equal(locked, Get<GUITexture>("_lock").enabled);
		// The shark-2 buy panel stays active except when shark 2 itself is bought.
		Assert.Equal(!(shark == 2 && bought), Find("Panel_BuyShark2").activeSelf);
	}
}

/*
 * Drives the under-water level through game-manager calls and checks the hunger bar, score, cash
 * and pages. Areas covered are the start-up reset and skin choice, the revive offer, hunger
 * speeding up over time, score bands turned into cash, eating, mine hits, the seabed sensor and
 * the pause menu. Sound and ad effects are confirmed by searching the output text returned by Run.
 */
using UnityEngine;
using Xunit;

public class UnderWaterTests : GameTest
{
	static float Bar() { return Get<GUITexture>("HungerBar").pixelInset.height; }

	[Theory]
	[InlineData(0, "own skin")]
	[InlineData(1, "skin 1")]
	[InlineData(2, "skin 2")]
	[InlineData(3, "skin 3")]
	[InlineData(4, "skin 4")]
	[InlineData(5, "skin 5")]
	public void StartSkinsTheSharkAndResetsTheRun(int vehicle, string skin)
	{
		// Vehicle 0 keeps the shark's own skin and 1 to 5 pick the numbered skins. The leftover
		// score of 700 must be reset to 0 by the load.
		PlayerPrefs.SetInt("SelVehicle", vehicle);
		StaticVariables._levelScore = 700;
		string output = Run("load UnderWaterScene", "wait 0.02");
		Assert.Equal(skin, Get<Renderer>("SharkBody").material.mainTexture.name);
		Assert.Equal(20f, Get<GameManagerUW>("GameManagerUW")._hungerSpeed);
		Assert.Equal(0, StaticVariables._levelScore);
		Assert.False(Find("_pausePage").activeSelf);
		Assert.Contains("ads: in-game ad", output);
	}

	[Fact]
	public void AnEmptyBarOffersARevivalThenTheSharkStarves()
	{
		Run("load UnderWaterScene", "wait 2");
		// The bar starts at 200 and reads 190 after 2 s, so it drains about 5 per second.
		Assert.Equal(190f, Bar(), 0);
		// Subtracting 185 from 190 leaves 5, which the drain empties within the 1.1 s wait, so the
		// revive popup appears.
		Run("call GameManagerUW WaterMineDamage 185", "wait 1.1");
		Assert.True(Find("RevivePopUp").activeSelf);
		Run("call PopUp VideoWatched");
		Assert.False(Find("RevivePopUp").activeSelf);
		// Watching the video closes the popup and sets the bar to about 100.
		Assert.InRange(Bar(), 99f, 100f);
		StaticVariables._levelScore = 1200;
		// The second emptying goes straight to the starved page without a popup. A score of 1200
		// banks 500, the 1000 to 1499 band.
		Run("call GameManagerUW WaterMineDamage 100", "wait 0.1");
		Assert.False(Find("RevivePopUp").activeSelf);
		Assert.True(Find("_starvedPage").activeSelf);
		Assert.False(Find("_playArea").activeSelf);
		Assert.Equal(500, PlayerPrefs.GetInt(SharkGameEnum._inGameCash));
		string output = Run("wait 1.2");
		Assert.Contains("ads: level-fail ad", output);
		Assert.Contains("ads: rate check, count 1", output);
		// About a second later the fail ad and rate check have run and the completed-level count
		// is 1.
		Assert.Equal(1, MyGamePrefs.LevelCompletCount);
	}

	[Fact]
	public void RefusingTheRevivalEndsTheRun()
	{
		// Refusing marks the shark dead at once, and the starved page follows within about 2 s.
		Run("load UnderWaterScene", "wait 0.1", "call GameManagerUW WaterMineDamage 200", "wait 0.1", "call PopUp VideoRefused");
		Assert.False(Find("RevivePopUp").activeSelf);
		Assert.True(StaticVariables._sharkDead);
		Run("wait 2.1");
		Assert.True(Find("_starvedPage").activeSelf);
	}

	[Fact]
	public void HungerDrainsFasterAfterEveryFiveMinutes()
	{
		Run("load UnderWaterScene", "wait 0.1");
		// A huge bar keeps the shark alive through 300 s. The speed is 20 just before the
		// five-minute mark and 22 just after, a step of 2.
		Get<GUITexture>("HungerBar").pixelInset = new Rect(0f, 0f, 30f, 100000f);
		Run("wait 299");
		Assert.Equal(20f, Get<GameManagerUW>("GameManagerUW")._hungerSpeed);
		Run("wait 1.1");
		Assert.Equal(22f, Get<GameManagerUW>("GameManagerUW")._hungerSpeed);
	}

	[Theory]
	[InlineData(499, 0)]
	[InlineData(500, 250)]
	[InlineData(1000, 500)]
	[InlineData(1500, 750)]
	[InlineData(2000, 1000)]
	[InlineData(3000, 2000)]
	[InlineData(4999, 2500)]
	[InlineData(7999, 2500)]
	[InlineData(8000, 4000)]
	public void TheScoreBandGivesTheShownAndBankedCash(int score, int cash)
	{
		// Each band gives the same cash banked and shown. Below 500 gives 0; 1500 gives 750, 3000
		// gives 2000, both 4999 and 7999 give 2500, and 8000 gives 4000.
		Run("load UnderWaterScene", "wait 0.1");
		StaticVariables._levelScore = score;
		Run("wait 0.1", "call GameManagerUW GameFailUnderWater");
		Assert.Equal(cash, PlayerPrefs.GetInt(SharkGameEnum._inGameCash));
		Assert.Equal(cash.ToString(), Get<GUIText>("_inCashDisplay").text);
	}

	[Fact]
	public void EatingFeedsTheBarUpToItsStartAndScoresEachFishOnce()
	{
		Run("load UnderWaterScene", "wait 2");
		Assert.Contains("sound: Eating", Run("call GameManagerUW FishEaten 5"));
		// Eating 5 at 190 gives 195, and eating 100 is capped at 200, the bar's start height.
		Assert.Equal(195f, Bar(), 0);
		Run("call GameManagerUW FishEaten 100");
		Assert.Equal(200f, Bar());
		// The same fish scored twice adds 600 once and hides its renderer. 600 falls in the 500
		// band, so the display shows 250.
		Run("call GameManagerUW ScoreCount 600 Fish1", "call GameManagerUW ScoreCount 600 Fish1", "wait 0.1");
		Assert.Equal(600, StaticVariables._levelScore);
		Assert.False(Get<SkinnedMeshRenderer>("Fish1").enabled);
		Assert.Equal("600", Get<GUIText>("_scoreCount").text);
		Assert.Equal("250", Get<GUIText>("_inCashDisplay").text);
	}

	[Fact]
	public void AMineShakesTheCameraPushesTheSharkBackAndCostsBar()
	{
		Run("load UnderWaterScene", "wait 0.1");
		float before = Bar();
		string output = Run("call GameManagerUW WaterMineDamage 40", "wait 0.3");
		Assert.Contains("sound: UnderWaterMine", output);
		// A 40 hit costs 41.5 over 0.3 s; the extra 1.5 is the drain of 5 per second over that
		// time.
		Assert.Equal(before - 41.5f, Bar(), 0);
		Assert.True(Find("Shark").transform.position.z < -1f);
		Assert.NotEqual(Vector3.zero, Find("MainCamera").transform.position);
		Run("wait 1");
		// One second later the camera's position and rotation are both back at zero.
		Assert.Equal(Vector3.zero, Find("MainCamera").transform.position);
		Assert.Equal(Quaternion.identity, Find("MainCamera").transform.rotation);
	}

	[Fact]
	public void TheSeabedLiftsTheSharkUntilTheContactEnds()
	{
		Run("load UnderWaterScene", "wait 0.1");
		Assert.Contains("hit ground", Run("enter GroundSensor Ground", "wait 1"));
		// Ground contact lifts the shark to about y 2, and ending contact leaves it there.
		Assert.Equal(2f, Find("Shark").transform.position.y, 1);
		Assert.Contains("exit ground", Run("exit GroundSensor Ground", "wait 1"));
		Assert.Equal(2f, Find("Shark").transform.position.y, 1);
	}

	[Fact]
	public void ThePauseMenuResumesRestartsAndGoesHome()
	{
		Run("load UnderWaterScene", "wait 0.1");
		Assert.Contains("sound: ButtonClick", Run("call GameManagerUW PausePage"));
		Assert.True(Find("_pausePage").activeSelf);
		Assert.False(Find("_playArea").activeSelf);
		Run("call GameManagerUW BackToGame");
		Assert.False(Find("_pausePage").activeSelf);
		Run("call GameManagerUW PausePage", "call GameManagerUW OnPauseResume");
		Assert.True(Find("_playArea").activeSelf);
		Assert.Equal(1f, Time.timeScale);
		// Restarting after a hit reloads the scene with a full 200 bar.
		Run("call GameManagerUW WaterMineDamage 100", "call GameManagerUW OnPauseRestart", "wait 0.1");
		Assert.Equal("UnderWaterScene", Application.loadedLevelName);
		Assert.Equal(200f, Bar(), 0);
		Run("call GameManagerUW OnPauseHome");
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}
}

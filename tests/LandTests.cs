/*
 * Drives the land levels through typed commands and checks the game's statics, the saved score and
 * the scene objects found by name. Each test starts from a fresh run built by GameTest, so counts,
 * flags and the score begin at their start values. Most tests first call Play, which loads a level
 * and gets past its help and task popups before any command reaches the player.
 */
using UnityEngine;
using Xunit;

public class LandTests : GameTest
{
	Controller player;

	/// <summary>
	/// Loads a land level, closes the help with its OK button and lets the task popup go.
	/// </summary>
	void Play(string level = "IntroScene")
	{
		// The task text shows one second after OK and is gone 1.1 seconds later, so waiting 2.2
		// seconds covers both steps.
		Run("load " + level, "wait 1.1", "click 600 220", "wait 2.2");
		player = Get<Controller>("Player");
	}

	/// <summary>
	/// The score lives in PlayerPrefs, which every test starts empty.
	/// </summary>
	static int Score() { return PlayerPrefs.GetInt("LevelScore"); }

	[Fact]
	public void HelpPausesUntilOkThenTheTaskShowsAndGoesOncePerRun()
	{
		Run("load Level1", "wait 1.1");
		// A time scale of zero means the help has paused the game.
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Find("HelpObjects").activeSelf);
		Assert.Equal(100f, Controller.Health);
		Assert.Equal(new Rect(0f, 0f, 122f, 122f), Get<GUITexture>("AttackButn").pixelInset);
		Run("click 600 220");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Find("HelpObjects").activeSelf);
		Run("wait 1");
		Assert.Equal("TASK : Kill 2 people", Get<GUIText>("TaskText").text);
		Assert.True(Get<GUITexture>("TaskPatch").enabled);
		Run("wait 1.1");
		Assert.False(Find("TaskPatch").activeSelf);
		Assert.Equal("", Get<GUIText>("TaskText").text);
		// Reloading in the same run leaves the time scale at 1, so the help only pauses the first
		// load.
		Run("load Level1", "wait 1.1");
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void ClickOnTheTaskPatchResumesThePausedGame()
	{
		// The game also resumes with a click on the task patch, without the help's OK.
		Run("load Level1", "wait 1.1", "click 300 380");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Find("TaskPatch").activeSelf);
	}

	[Fact]
	public void ArrowsSwimAndTurnAndSpaceJumpsWithACooldown()
	{
		Play();
		string output = Run("key UpArrow", "wait 1", "release UpArrow");
		Assert.Contains("sound: SwimShark", output);
		// With precision 0, both values are rounded to whole units before they are compared.
		Assert.Equal(7.2f, Find("Player").transform.position.z, 0);
		Assert.True(Get<Animation>("Player").IsPlaying("Quick Swim"));
		Run("axis Horizontal -1", "wait 1", "axis Horizontal 0");
		// Turning left for one second gives -30 degrees, which eulerAngles reports as 330.
		Assert.Equal(330f, Find("Player").transform.eulerAngles.y, 0);
		Run("key Space", "wait 0.1", "release Space");
		Assert.True(Controller.Attacking);
		Assert.True(Get<Animation>("Player").IsPlaying("Jump"));
		// While the jump's cooldown runs, touching the jump button prints nothing.
		Assert.DoesNotContain("SHARK JUMP", Run("touch 1100 100"));
		Run("wait 2");
		Assert.False(Controller.Attacking);
		Assert.True(Get<Animation>("Player").IsPlaying("Slow Swim"));
		Assert.Contains("SHARK JUMP", Run("touch 1100 100"));
	}

	[Fact]
	public void ContactsSetWaterGroundAndSurfaceStateAndAFallSplashes()
	{
		Play();
		Run("stay Player Water");
		Assert.True(player.inWater);
		Run("stay Player Ground");
		Assert.True(player.onGround);
		Assert.False(player.inWater);
		Run("exit Player Ground", "stay Player water_plane_top");
		Assert.False(player.onGround);
		Assert.True(Controller.StillInWater);
		// Leaving the surface and coming back without a jump prints no splash message.
		Assert.DoesNotContain("SHARK BACK INTO WATER", Run("exit Player water_plane_top", "enter Player water_plane_top"));
		Assert.False(Controller.StillInWater);
		Assert.Contains("SHARK BACK INTO WATER", Run("key Space", "wait 1", "enter Player water_plane_top"));
	}

	/// <summary>
	/// Each row gives a contact, then the expected move speed, turn speed and Quick Swim animation
	/// speed.
	/// </summary>
	[Theory]
	[InlineData("stay Player Water", 8f, 40f, 1f)]
	[InlineData("stay Player water_plane_top", 7f, 35f, 1f)]
	[InlineData("stay Player Ground", 6f, 30f, 1.5f)]
	public void SwimmingSpeedFollowsWhereThePlayerIs(string contact, float speed, float turn, float animation)
	{
		Play();
		Run(contact, "key UpArrow", "wait 0.1");
		Assert.Equal(speed, player.MoveSpeed);
		Assert.Equal(turn, player.RotateSpeed);
		Assert.Equal(animation, Get<Animation>("Player")["Quick Swim"].speed);
	}

	[Fact]
	public void ThingsScoreOnceWithARisingPopupAndBulletsCostHealth()
	{
		Play();
		Run("enter Player Box");
		int box = Score();
		// A box scores a random 10, 20 or 30.
		Assert.Contains(box, new[] { 10, 20, 30 });
		Assert.Equal("+" + box, Get<GUIText>("ScorePop").text);
		Run("enter Player Box", "enter Player Ball");
		// Touching the box again adds nothing, so the score rises only by the ball's points.
		Assert.Contains(Score() - box, new[] { 10, 20, 30 });
		Run("wait 1");
		Assert.True(Find("ScorePop").transform.position.y > 0.5f);
		Assert.True(Get<GUIText>("ScorePop").color.a < 0.5f);
		Run("wait 1.2");
		Assert.Equal("", Get<GUIText>("ScorePop").text);
		// After 2.2 seconds the popup is cleared and put back at its starting position.
		Assert.Equal(new Vector3(0.5f, 0.4f, 0f), Find("ScorePop").transform.position);
		Run("enter Player Bullet", "wait 0.1");
		// One bullet takes 20 health from 100, and the bullet is then removed.
		Assert.Equal(80f, Controller.Health);
		Assert.DoesNotContain(Host.Objects, o => o.name == "Bullet");
	}

	[Fact]
	public void CatchingEveryoneCompletesTheLevel()
	{
		// Here the help is never closed, yet a catch still counts.
		Run("load IntroScene", "wait 0.1");
		Assert.Contains("particles: BloodParticle", Run("enter Player Man", "wait 0.2"));
		Assert.Equal(1, GameManager.TargetsFinished);
		// Play loads the level again, which resets the count to zero before the next catch.
		Play();
		string output = Run("enter Player Man", "wait 0.2");
		Assert.Contains("sound: GuyScream", output);
		Assert.Contains("particles: BloodParticle", output);
		Assert.Equal(100, Score());
		Assert.Equal(1, GameManager.TargetsFinished);
		Assert.False(GameManager.LevelCompleted);
		Assert.DoesNotContain(Host.Objects, o => o.name == "Man");
		Assert.Contains("sound: GirlScream", Run("enter Player Woman", "wait 0.2"));
		Assert.True(GameManager.LevelCompleted);
		Assert.True(Find("LevelCompletePage").activeSelf);
		Assert.True(TimeManager.instance.timerfalse);
		Assert.Equal(1, MyGamePrefs.LevelCompletCount);
	}

	[Fact]
	public void TheLevelFailsWhenTheTimerRunsOut()
	{
		Play("Level1");
		// After 50 seconds the level has not failed yet; after 57 it has.
		Run("wait 50");
		Assert.False(TimeManager.LevelFailed);
		Run("wait 7");
		Assert.Equal(0f, TimeManager.guiTime);
		Assert.True(TimeManager.LevelFailed);
		Assert.True(Find("LevelFailPage").activeSelf);
		// Once the level has failed, a catch no longer counts.
		Run("enter Player Man", "wait 0.2");
		Assert.Equal(0, GameManager.TargetsFinished);
	}

	[Fact]
	public void FirstDeathOffersALifeAndASecondFailsTheLevel()
	{
		Play();
		// Staying on the ground for seven seconds ends the first life.
		Run("stay Player Ground", "wait 7");
		Assert.True(Find("ExtraLifePopUp").activeSelf);
		Assert.True(TimeManager.instance.timerfalse);
		Run("call PopUp VideoWatched");
		Assert.Equal(100f, Controller.Health);
		// A full health bar is 212 pixels high.
		Assert.Equal(212f, Get<GUITexture>("HealthBarFill").pixelInset.height, 3);
		Assert.False(Find("ExtraLifePopUp").activeSelf);
		Assert.False(TimeManager.instance.timerfalse);
		Run("wait 7");
		Assert.False(Find("ExtraLifePopUp").activeSelf);
		Assert.True(TimeManager.LevelFailed);
		Assert.True(Find("LevelFailPage").activeSelf);
	}

	[Fact]
	public void RefusingTheExtraLifeFailsTheLevel()
	{
		Play();
		Run("stay Player Ground", "wait 7", "call PopUp VideoRefused");
		Assert.False(Find("ExtraLifePopUp").activeSelf);
		Assert.True(TimeManager.LevelFailed);
		Assert.True(Find("LevelFailPage").activeSelf);
		Assert.Equal(1, MyGamePrefs.LevelCompletCount);
	}
}

/*
 * Checks the launch flow against elapsed time. The first main-menu load shows the loading screen
 * and then moves on to the under-water scene, while a later load stays on the menu. The loading
 * spinner and the splash animation are also checked frame by frame.
 */
using UnityEngine;
using Xunit;

public class LaunchTests : GameTest
{
	[Fact]
	public void FirstLaunchShowsLoadingAndGoesUnderWaterLaterOnesStayOnMenu()
	{
		Run("load MainMenu", "wait 1.4");
		Assert.True(Find("Loading").activeSelf);
		Run("wait 0.2");
		// The loading screen is active at 1.4 s and the under-water scene is loaded by 1.6 s, so
		// the handover falls between those two marks.
		Assert.Equal("UnderWaterScene", Application.loadedLevelName);
		Run("load MainMenu", "wait 1.6");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.False(Find("Loading").activeSelf);
	}

	[Fact]
	public void LoadingStretchesPictureLoopsSpinnerThenLoadsDestination()
	{
		Run("load Loading", "wait 0.4");
		Assert.Equal(new Rect(0f, 0f, 1280f, 800f), Get<GUITexture>("LoadingScreen").pixelInset);
		Assert.Equal("Spinner frame 4", Get<GUITexture>("Spinner").texture.name);
		Run("wait 0.08");
		// The spinner shows frame 4 at 0.4 s and frame 1 0.08 s later, so its frames wrap around.
		Assert.Equal("Spinner frame 1", Get<GUITexture>("Spinner").texture.name);
		Run("wait 0.1");
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void SplashCentresItselfShowsEachFrameAndStops()
	{
		Run("load MainMenu", "call Splash SplashNow");
		GUITexture splash = Get<GUITexture>("Splash");
		// The inset is offset by minus half its own size (-256 of 512, -128 of 256), which centres
		// the picture on its anchor.
		Assert.Equal(new Rect(-256f, -128f, 512f, 256f), splash.pixelInset);
		Assert.Equal("Splash frame 1", splash.texture.name);
		Run("wait 0.15");
		Assert.Equal("Splash frame 2", splash.texture.name);
		Run("wait 0.9");
		Assert.Equal("Splash frame 4", splash.texture.name);
		Run("wait 0.2");
		// Frame 4 is still shown after a further 0.2 s, so the splash holds its last frame instead
		// of looping.
		Assert.Equal("Splash frame 4", splash.texture.name);
	}
}

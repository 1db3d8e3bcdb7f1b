/*
 * Checks that both intro scenes show their images on time and then load menu scene 1. The first
 * stretch calls OnGUI through Play.Frames with a layout event, and after that plain frames
 * continue.
 */
using Xunit;
using UnityEngine;

public class SplashTests
{
	[Fact]
	public void SplashCrossFadesImagesThenLoadsTheMenu()
	{
		Play.Start(0);
		Play.Frames(150, Play.Find<GameSplash>().OnGUI);
		Assert.True(Play.Shows("splashImages[0]") && !Play.Shows("splashImages[1]"));
		Play.Do("frames 100");
		// Midway, the second image is drawn partly transparent as it fades in.
		Assert.Contains(GUI.Drawn, r => r.text == "splashImages[1]" && r.alpha < 1);
		Play.Do("frames 300");
		Assert.True(Play.Shows("splashImages[2]"));
		Assert.Equal(0, Application.loadedLevel);
		Play.Do("frames 100");
		Assert.Equal(1, Application.loadedLevel);
		Play.Do("frames 1");
		Assert.True(Play.Shows("PLAY"));
	}

	[Fact]
	public void VideoIntroShowsImagesByTheirDurationsThenSkipLoadsTheMenu()
	{
		Play.Start(3);
		Play.Frames(140, Play.Find<GameSplashVideo>().OnGUI);
		Assert.True(Play.Shows("splashImages[0]") && !Play.Shows("splashImages[1]"));
		Play.Do("frames 20");
		Assert.Contains(GUI.Drawn, r => r.text == "splashImages[1]" && r.alpha < 1);
		Play.Do("frames 380");
		Assert.True(Play.Shows("splashImages[2]"));
		// SKIP INTRO appears only about 20 frames after the last image.
		Assert.False(Play.Shows("SKIP INTRO"));
		Play.Do("frames 20");
		Assert.True(Play.Shows("SKIP INTRO"));
		// the last image waits for the player
		Play.Do("frames 300");
		Assert.Equal(3, Application.loadedLevel);
		Play.Do("click SKIP INTRO", "frames 2");
		// A click on SKIP INTRO loads scene 1 within two frames.
		Assert.Equal(1, Application.loadedLevel);
		Assert.True(Play.Shows("PLAY"));
	}
}

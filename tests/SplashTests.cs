using Xunit;
using UnityEngine;

public class SplashTests
{
	[Fact]
	public void SplashCrossFadesImagesThenLoadsTheMenu()
	{
		Play.Start(0);
		Play.Do("frames 100");
		Assert.True(Play.Shows("splashImages[0]"));
		Play.Do("frames 150");
		Assert.Contains(GUI.Drawn, r => r.text == "splashImages[1]" && r.alpha < 1);
		Play.Do("frames 400");
		Assert.Equal(1, Application.loadedLevel);
		Play.Do("frames 1");
		Assert.True(Play.Shows("PLAY"));
	}
}

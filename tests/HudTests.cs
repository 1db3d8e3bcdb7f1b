/*
 * Checks the in-game HUD by reading the records in GUI.Drawn: dashboard, timer, cash and perk,
 * damage bars and speedo, passenger markers on and off screen, the pause pages and the map camera.
 * Each test starts a game, scripts input, then matches drawn records by text, style, position or
 * rotation.
 */
using System;
using System.Linq;
using Xunit;
using UnityEngine;

public class HudTests
{
	[Fact]
	public void HudShowsDashboardTimerCashPerkAndBars()
	{
		Play.Game();
		GameControl game = Play.Find<GameControl>();
		Play.Do("key return", "frames 5");
		Assert.True(Play.Shows("dashboard") && Play.Shows(game.util.timeToStr(game.timeLeft)));
		Assert.True(Play.Shows("$0") && Play.Shows("1") && Play.Shows("$1000"));
		// The speedo needle sits at -88 at rest and turns past it once the taxi moves.
		Assert.Contains(GUI.Drawn, r => r.text == "speedo" && r.rotation == -88);
		Assert.False(Play.Shows("perks[0]") || Play.Shows("damageBar"));
		// Damage 50 brings up the damage bar, drawn with widths 22 and 61.
		Taxi.damage = 50;
		Play.Do("goto Nitro", "axis Vertical 1", "frames 100");
		Assert.True(Play.Shows("perks[0]"));
		Assert.Contains(GUI.Drawn, r => r.text == "damageBar" && r.position.width == 22);
		Assert.Contains(GUI.Drawn, r => r.text == "damageBar" && r.position.width == 61);
		Assert.Contains(GUI.Drawn, r => r.text == "speedo" && r.rotation > -88);
		Play.Do("goto Dude1", "frames 2", "key return", "frames 2");
		// After a pickup the fare shows as potential cash, and a drop marker replaces the
		// passenger markers.
		Assert.True(GameControl.potential > 0 && Play.Shows("$" + GameControl.potential));
		Assert.True(Play.Shows("dropMarker") || Play.Shows("dropMarkerOff"));
		Assert.False(Play.Shows("dudeMarker") || Play.Shows("dudeMarkerOff"));
	}

	[Fact]
	public void MarkersOnScreenShowTheirDistanceAndOffScreenOnesKeepToTheEdge()
	{
		Play.Game();
		GameControl game = Play.Find<GameControl>();
		game.round = 4;
		// Round 4 is set up directly, giving three waiting passengers.
		game.setupRound();
		Play.Do("key return", "frames 5");
		Camera cam = Camera.main;
		int on = 0;
		for (int i = 1; i <= 3; i++)
		{
			Vector3 p = ((DudeControl)GameControl.dudes[i]).transform.position;
			Vector3 v = cam.WorldToViewportPoint(p);
			// z above 0 keeps only points in front of the camera; x and y strictly between 0 and 1
			// are inside the view.
			if (v.z > 0 && v.x > 0 && v.x < 1 && v.y > 0 && v.y < 1)
			{
				on++;
				// Each visible passenger gets a white label with its rounded distance from the
				// camera.
				Assert.Contains(GUI.Drawn, r => r.style == "Text16White" && r.text == Mathf.RoundToInt(Vector3.Distance(cam.transform.position, p)).ToString());
			}
		}
		Assert.InRange(on, 1, 2);
		Assert.Equal(on, GUI.Drawn.Count(r => r.text == "dudeMarker"));
		Assert.Equal(on, GUI.Drawn.Count(r => r.style == "Text16White"));
		// Off-screen markers lie outside x 7 to 569 and y -3 to 337, so they sit at the edges;
		// visible plus off-screen markers make 3.
		Assert.All(GUI.Drawn.Where(r => r.text == "dudeMarkerOff"), r => Assert.True(r.position.x < 7 || r.position.x > 569 || r.position.y < -3 || r.position.y > 337));
		Assert.Equal(3 - on, GUI.Drawn.Count(r => r.text == "dudeMarkerOff"));
	}

	[Fact]
	public void PauseMenuOpensItsPagesAndEnterResumes()
	{
		Play.Game();
		Play.Do("key return", "frames 5", "key p", "frames 1", "key p", "frames 1");
		Assert.True(Play.Shows("overlayImages[5]") && Play.Shows("INSTRUCTIONS"));
		// Pausing sets Time.timeScale to 0, and the return key resumes at 1.
		Assert.Equal(0f, Time.timeScale);
		Play.Do("click INSTRUCTIONS", "frames 1", "click BtnArrow", "frames 1", "key return", "frames 1");
		Assert.True(Play.Shows("overlayImages[12]"));
		Play.Do("click BtnX", "frames 2", "click OPTIONS", "frames 2");
		Assert.True(Play.Shows("overlayImages[10]") && Play.Shows("SOUND FX"));
		Play.Do("click SOUND FX", "frames 1", "click BtnX", "frames 2");
		// options[1] is SOUND FX, turned off by that click.
		Assert.Equal(false, GameControl.options[1]);
		Play.Do("click STATISTICS", "frames 2", "key return", "frames 1");
		// "0/23" means no drinks collected yet.
		Assert.True(Play.Shows("overlayImages[7]") && Play.Shows("$1000") && Play.Shows("0/23"));
		Play.Do("click BtnX", "frames 2", "key return", "frames 2");
		Assert.True(Play.Shows("dashboard"));
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void MapSwitchesToTheMapCameraAndBack()
	{
		Play.Game();
		GameControl game = Play.Find<GameControl>();
		Play.Do("click VIEW MAP (M)", "frames 2", "key m", "frames 2");
		Assert.True(Play.Shows("overlayImages[9]") && Play.Shows("taxiMarker") && Play.Shows("dudeMarker"));
		Assert.True(game.mapCamera.enabled && !game.mainCamera.enabled);
		// While the map shows, neither white distance labels nor the dashboard are drawn.
		Assert.DoesNotContain(GUI.Drawn, r => r.style == "Text16White" || r.text == "dashboard");
		Play.Do("click BtnX", "frames 2");
		Assert.True(Play.Shows("overlayImages[2]") && game.mainCamera.enabled && !game.mapCamera.enabled);
		Play.Do("key return", "frames 2", "key m", "frames 2");
		Assert.True(Play.Shows("overlayImages[9]") && game.mapCamera.enabled);
		Play.Do("key return", "frames 2");
		Assert.True(Play.Shows("dashboard") && game.mainCamera.enabled && !game.mapCamera.enabled);
		Assert.Equal(1f, Time.timeScale);
	}
}

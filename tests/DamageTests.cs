/*
 * Drives a fresh game through scripted input and checks the damage rules: what a jump scores in
 * the air, how much of it landing damage takes back, how the remaining tip is added to the clock,
 * and how bumps, the sea, lava and meteors raise damage or total the taxi. Each test starts its
 * own game through Play, and Label reads numbers back from the recorded HUD draws.
 */
using System;
using System.Linq;
using Xunit;
using UnityEngine;

public class DamageTests
{
	// The number in the HUD label drawn at (x, y), e.g. the jump's "+12" at (290, 220)
	static int Label(float x, float y)
	{
		GUIRecord r = GUI.Drawn.Last(l => l.kind == "label" && l.position.x == x && l.position.y == y);
		// Last takes the newest matching label, and only its digits are kept, so "+12" gives 12
		// and any sign is dropped; a label with no digits makes int.Parse throw.
		return int.Parse(new string(r.text.Where(char.IsDigit).ToArray()));
	}

	[Fact]
	public void JumpScoresInTheAirLandingDamageCutsTheTipThatGoesToTheTime()
	{
		Play.Game();
		GameControl game = Play.Find<GameControl>();
		Play.Do("key return", "frames 5", "goto Drop1", "frames 40");
		Assert.True(Taxi.height > 1.5f);
		Play.Do("goto Obstacle", "frames 1");
		int score = Label(290, 220), damage = Taxi.damage;
		// Damage above 2 keeps the divisor in the landing formula at 1 or more.
		Assert.True(score > 3 && damage > 2);
		Play.Do("frames 55");
		// Worked: a score of 12 with damage 5 gives 12 - 12/3 = 8, so "-8" must show; the tip is
		// then (12 - 8) * 0.5 = 2, shown as "+2s", and it can never pass 30.
		int landing = (int)Mathf.Floor(score - score / (float)(damage - 2));
		Assert.True(Play.Shows("-" + landing));
		Play.Do("frames 55");
		int tip = Mathf.RoundToInt(Mathf.Clamp((score - landing) * 0.5f, 0, 30));
		Assert.True(Play.Shows("+" + tip + "s"));
		float time = game.timeLeft;
		Play.Frames(100, Play.Find<GameHUD>().OnGUI);
		// At 50 frames a second, 100 frames take 2 seconds off the clock; the next 50 frames take
		// a third second while the tip is added back.
		Assert.Equal(time - 2, game.timeLeft, 1);
		Play.Do("frames 50");
		Assert.Equal(time - 3 + tip, game.timeLeft, 1);
	}

	[Fact]
	public void PassengersGetTheJumpTipAndCheerOverThirty()
	{
		Play.Game();
		Play.Do("key return", "goto Dude1", "frames 2", "key return", "goto Drink15", "frames 2", "key return", "frames 100");
		Assert.True(Taxi.height > 1.5f);
		Play.Do("frames 300");
		Assert.True(Play.Printed("sound cheers["));
		for (int i = 0; i < 20; i++)
			Play.Find<GameControl>().dudesCheer();
		Assert.True(Play.Printed("sound cheers[2]"));
		Assert.Contains(GUI.Drawn, r => r.style == "Text16Red" && r.text.StartsWith("$") && r.position.y > 230 && r.position.y < 411 && int.Parse(r.text.Substring(1)) > 30);
	}

	[Fact]
	public void BumpsBySpeedAndLavaTotalTheTaxiAt100()
	{
		Play.Game();
		Play.Do("key return", "axis Vertical 1", "frames 150", "goto Obstacle", "frames 2");
		int bump = Taxi.damage / 2;
		Assert.True(bump > 5);
		// A bump of 10 gives volume 0.60, and any bump of 17 or more clamps to 1.00; the
		// two-decimal format matches the printed sound line.
		Assert.True(Play.Printed("sound bumpFX volume " + Mathf.Clamp01(bump * 0.06f).ToString("0.00")));
		Play.Do("axis Vertical 0", "goto SeaCol", "frames 1", "goto Obstacle", "frames 2");
		Assert.True(Play.Printed("sound splashFX"));
		Play.Do("goto LavaCol", "frames 30");
		Assert.True(Play.Shows("overlayImages[4]") && Play.Shows("$1000"));
		// The $1000 lava total takes all the cash.
		Assert.Equal(0, GameControl.cash);
		Play.Do("frames 110");
		Assert.Equal(0, Taxi.damage);
		Assert.Equal(1066.2f, Play.Find<Taxi>().transform.position.z, 1);
		Assert.Equal(21.1f, ((Vector3)Taxi.resetPos[3]).y);
	}

	[Fact]
	public void MeteorsHurtCloseToTheTaxiAndTotallingCosts1500()
	{
		PerkTests.Game("cash=5000\n");
		Taxi taxi = Play.Find<Taxi>();
		Meteors meteor = Play.Find<Meteors>();
		meteor.transform.position = taxi.transform.position + new Vector3(3, 0, 0);
		meteor.explode();
		// A blast 3 units from the taxi causes 14 damage; the second one, 11 units away, adds
		// none.
		Assert.Equal(14, Taxi.damage);
		meteor.transform.position = taxi.transform.position + new Vector3(11, 0, 0);
		meteor.explode();
		Assert.Equal(14, Taxi.damage);
		Play.Do("goto LavaCol", "frames 30");
		Assert.True(Play.Shows("$1500"));
		// Starting from 5000, the 1500 total leaves 3500.
		Assert.Equal(3500, GameControl.cash);
	}
}

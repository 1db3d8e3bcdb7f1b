/*
 * Drives the taxi game through player-style commands to check drinks, power-ups and perks against
 * saved prefs. Game prepares a temp data folder with the music file and a PlayerPrefs.txt holding
 * the given lines, starts scene 1, clicks PLAY and dismisses the first round's overlay. It returns
 * the folder, so a test can start again from what was saved. Cab and PowerUps then look up objects
 * in the running scene. The tests change statics only through commands and rely on Play.Start
 * resetting them before each start.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;
using UnityEngine;

public class PerkTests
{
	// From the menu into the game with a saved player (PlayerPrefs lines), past the first round's overlay
	internal static string Game(string prefs, string data = null)
	{
		// A given folder is reused as it stands and prefs is ignored, so a second start reads back
		// what the first run wrote.
		if (data == null)
		{
			data = Path.Combine(Path.GetTempPath(), "taxi-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(data);
			File.Copy(Path.Combine(AppContext.BaseDirectory, "Data", "ElectrofunkCabbie.ogg"), Path.Combine(data, "ElectrofunkCabbie.ogg"));
			File.WriteAllText(Path.Combine(data, "PlayerPrefs.txt"), prefs);
		}
		Play.Start(1, data: data);
		// 300 frames reach the first round's overlay, Return dismisses it, and 5 more frames let
		// the round begin.
		Play.Do("click PLAY", "frames 300", "key return", "frames 5");
		return data;
	}
	static Taxi Cab()
	{
		return Play.Find<Taxi>();
	}
	static PowerUp[] PowerUps(string kind)
	{
		// Matches on the name prefix, so "Health" picks up every object whose name starts with it.
		return UnityEngine.Object.FindObjectsOfType(typeof(PowerUp)).Cast<PowerUp>().Where(p => p.name.StartsWith(kind)).ToArray();
	}

	[Fact]
	public void DrinksCountAndSaveAndTheLastPimpsTheTaxi()
	{
		// 23 flags, one per drink: 0 to 20 are collected and 21 and 22 are not, so Drink20 is gone
		// and Drink22 sits 0.6 above drinkPos[22].
		string data = Game("drinks=11111111111111111111100\n");
		Assert.False(GameObject.Find("Drink20"));
		Assert.Equal((Vector3)GameData.drinkPos[22] + new Vector3(0, 0.6f, 0), GameObject.Find("Drink22").transform.position);
		Play.Do("goto Drink21", "frames 2");
		Assert.True(Play.Shows("overlayImages[8]") && Play.Shows("22/23"));
		Assert.Equal("bodyTextures[0]", Cab().bodyMaterial.GetTexture("_MainTex").name);
		// The pickup is written to PlayerPrefs.txt right away, with flag 21 now set.
		Assert.Contains("drinks=11111111111111111111110", File.ReadAllText(Path.Combine(data, "PlayerPrefs.txt")));
		Play.Do("key return", "goto Drink22", "frames 2");
		Assert.True(Play.Shows("23/23"));
		Assert.False(GameObject.Find("Drink22"));
		Assert.Equal("bodyTextures[1]", Cab().bodyMaterial.GetTexture("_MainTex").name);
		Assert.Equal("wheelTextures[1]", Cab().wheelsMaterial.GetTexture("_MainTex").name);
		// the next start reads all 23 and pimps the taxi from the start
		Game(null, data);
		Assert.Equal(23, GameControl.drink);
		Assert.Equal("bodyTextures[1]", Cab().bodyMaterial.GetTexture("_MainTex").name);
	}

	[Fact]
	public void PowerUpsLieAroundTheTaxiByRankAndHealthRepairsForCash()
	{
		Game("cash=100\n");
		Vector3 t = Cab().transform.position;
		foreach (PowerUp p in PowerUps("Health").Concat(PowerUps("Nitro")))
		{
			Vector3 d = p.transform.position - t;
			// Only the horizontal distance is checked, 100 to 200, and the height must be 1 to two
			// decimal places.
			Assert.InRange(new Vector3(d.x, 0, d.z).magnitude, 100, 200);
			Assert.Equal(1, p.transform.position.y, 2);
		}
		Assert.Equal(4, PowerUps("Glide").Length);
		// At the default rank, Shield and Glide are parked at y -2000, out of reach.
		Assert.All(PowerUps("Shield").Concat(PowerUps("Glide")), p => Assert.Equal(-2000, p.transform.position.y));
		// far away they come back around the taxi
		Play.Do("goto House2", "frames 160");
		Assert.All(PowerUps("Health"), p => Assert.InRange(Vector3.Distance(p.transform.position, Cab().transform.position), 100, 200));
		// lava damages, Health repairs for damage * 6, no more than the player has
		Play.Do("goto LavaCol", "frames 3");
		int damage = Taxi.damage;
		// Worked numbers: 12 damage costs 12 * 6 = 72, leaving 100 - 72 = 28. The second lava hit
		// costs 72 again, but only the 28 left is taken, and cash ends at 0.
		Assert.Equal(12, damage);
		Play.Do("goto Health", "frames 2");
		Assert.Equal(Taxi.drag, Cab().rigidbody.drag);
		Assert.True(Play.Shows("overlayImages[3]") && Play.Shows("$" + damage * 6));
		Assert.Equal(0, Taxi.damage);
		Assert.Equal(100 - damage * 6, GameControl.cash);
		Play.Do("goto LavaCol", "frames 3", "goto Health", "frames 2");
		Assert.True(Play.Shows("$28"));
		Assert.Equal(0, GameControl.cash);
	}

	[Fact]
	public void NitroBoostsWithFlamesTrailAndWideViewUntilThePowerRunsOut()
	{
		Game("");
		Play.Do("goto Nitro", "frames 2");
		Assert.Equal(0, Taxi.perkActive);
		Assert.Equal(40, Taxi.nitro);
		Play.Do("button Boost 1", "frames 20");
		Assert.True(Taxi.boosting && Cab().nitroFlames[0].emit);
		Assert.True(Play.Printed("sound boost"));
		Assert.True(GameObject.Find("ExhaustTrail").GetComponent<TrailRenderer>().time > 0);
		Assert.True(Camera.main.fieldOfView > 60);
		// 20 boosting frames take the nitro from 40 down to 35-37.
		Assert.InRange(Taxi.nitro, 35, 37);
		Play.Do("frames 200");
		Assert.Equal(-1, Taxi.perkActive);
		Assert.False(Taxi.boosting || Cab().nitroFlames[0].emit);
		Assert.False(Play.Shows("perks[0]"));
	}

	[Fact]
	public void EachPerkTakesItsPowerFromTheRankAndWorks()
	{
		Game("rank=5\ncash=20000\n");
		// At rank 5, none of the power-ups is parked below ground.
		Assert.DoesNotContain(UnityEngine.Object.FindObjectsOfType(typeof(PowerUp)).Cast<PowerUp>(), p => p.transform.position.y < 0);
		Taxi taxi = Cab();
		Play.Do("goto Glide", "frames 2", "button Boost 1", "frames 2");
		Assert.Equal(4, Taxi.perkActive);
		Assert.True(Taxi.gliding && taxi.perks[1].animation.IsPlaying("WingsOpen"));
		Assert.InRange(Taxi.nitro, 39, 40);
		Play.Do("button Boost 0", "goto Jumpy", "frames 50");
		// Picking up Jumpy sets the nitro to 60, and one jump then takes 20 at once.
		Assert.Equal(60, Taxi.nitro);
		Assert.False(Taxi.gliding);
		Play.Do("button Boost 1", "frames 20");
		Assert.True(Taxi.height > 1.5f);
		Assert.Equal(40, Taxi.nitro);
		Play.Do("button Boost 0", "frames 100", "goto Shield", "frames 2");
		Assert.True(Taxi.shielding);
		Assert.InRange(Taxi.nitro, 69, 70);
		Play.Do("axis Vertical 1", "frames 100", "goto Obstacle", "frames 2");
		Assert.True(Play.Printed("sound bumpFX"));
		Assert.Equal(0, Taxi.damage);
		Play.Do("goto Hover", "frames 2");
		Assert.False(Taxi.shielding);
		Play.Do("goto SeaCol", "frames 2");
		Assert.True(Taxi.onWater && Taxi.floating && taxi.hoverFroth.emit);
		Assert.True(taxi.perks[0].animation.IsPlaying("HovercraftOpen"));
		// above rank 12 the perks keep rank 12's powers
		Game("rank=13\ncash=50000\n");
		Play.Do("goto Nitro", "frames 2");
		Assert.Equal(100, Taxi.nitro);
	}
}

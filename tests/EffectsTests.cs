/*
 * Checks effects that appear and end on their own: meteors and explosions, passenger flares and
 * animations, renderers switched off by distance, trails, splashes and jump flames, plus the data
 * dump, debug GUI, FPS counter and debug mode. Tests either poll the scene every frame or step by
 * counts of frames at 50 a second, and find objects by name or type. Flat gives ground distance
 * and Lit finds the burning flare; both are shared by several tests.
 */
using System.Linq;
using Xunit;
using UnityEngine;

public class EffectsTests
{
	static float Flat(Vector3 a, Vector3 b)
	{
		// Dropping y leaves the distance along the ground: a = (3, 7, 4) and b = (0, 0, 0) give 5.
		return Vector3.Scale(a - b, new Vector3(1, 0, 1)).magnitude;
	}
	static DudeFlare Lit()
	{
		// Returns the first flare whose light is on, or null when none is, so Assert.Null(Lit())
		// means no flare burns.
		foreach (DudeFlare f in Object.FindObjectsOfType(typeof(DudeFlare)))
			if (f.GetComponent<Light>().enabled)
				return f;
		return null;
	}

	[Fact]
	public void MeteorsFallNearTheTaxiAndExplosionsClearThemselves()
	{
		DrivingTests.Ranked(1);
		Transform taxi = Play.Find<Taxi>().transform;
		Meteors first = Play.Find<GameControl>().meteor;
		float far = 0;
		bool cleared = false, firstFell = false;
		// 1150 frames are 23 seconds; each frame keeps the largest ground distance from the taxi
		// of any meteor above y -500.
		for (int f = 0; f < 1150; f++)
		{
			Play.Do("frames 1");
			foreach (Meteors m in Object.FindObjectsOfType(typeof(Meteors)))
				if (m.transform.position.y > -500)
					far = Mathf.Max(far, Flat(m.transform.position, taxi.position));
			firstFell |= first.transform.position.y > -500;
			GameObject blast = GameObject.Find("Explosion(Clone)");
			// Only the first explosion is followed: it must be near the ground, still exist 85
			// frames later and be destroyed by 95, which UnityEngine.Object's bool conversion
			// reports as false.
			if (!cleared && blast)
			{
				Assert.InRange(blast.transform.position.y, -1f, 2f);
				Play.Do("frames 85");
				Assert.True(blast);
				Play.Do("frames 10");
				Assert.False(blast);
				cleared = true;
			}
		}
		Assert.True(cleared && Play.Printed("sound meteor") && Play.Printed("sound explosion"));
		Assert.InRange(far, 30f, 400f);
		// at rank 1 the meteor aimed at the taxi never falls
		Assert.False(firstFell);
	}

	[Fact]
	public void AboveRankOneTheFirstMeteorFallsOnTheTaxi()
	{
		DrivingTests.Ranked(8);
		Transform taxi = Play.Find<Taxi>().transform;
		Meteors first = Play.Find<GameControl>().meteor;
		// Steps until the first meteor rises above y -500, giving up after 650 frames.
		for (int f = 0; f < 650 && first.transform.position.y < -500; f++)
			Play.Do("frames 1");
		Assert.InRange(Flat(first.transform.position, taxi.position), 0f, 12f);
		Play.Do("frames 100");
		Assert.True(Taxi.damage > 0);
	}

	[Fact]
	public void AWaitingPassengerSetsOffAFlareThatRisesAndDies()
	{
		DrivingTests.Ranked(1);
		Transform dude = GameObject.Find("Dude1").transform;
		Play.Do("frames 120");
		Assert.Null(Lit());
		// The flare lights between 120 and 140 frames in; it rises 30 units over the next 50
		// frames, is out 210 frames later and then stops moving.
		Play.Do("frames 20");
		DudeFlare flare = Lit();
		Assert.Equal(0f, Flat(flare.transform.position, dude.position), 2);
		float y = flare.transform.position.y;
		Play.Do("frames 50");
		Assert.Equal(y + 30, flare.transform.position.y, 0);
		Play.Do("frames 210");
		Assert.Null(Lit());
		y = flare.transform.position.y;
		Play.Do("frames 10");
		Assert.Equal(y, flare.transform.position.y);
	}

	[Fact]
	public void PassengerWavesSitsLandsAndSitsAgainWithoutFlares()
	{
		DrivingTests.Ranked(1);
		Animation anim = GameObject.Find("Dude1").animation;
		Assert.True(anim.IsPlaying("wave"));
		// Touching the passenger seats him; after the return key no flare lights, and a reset
		// plays land1 and then sat1 again.
		Play.Do("goto Dude1", "frames 2");
		Assert.True(anim.IsPlaying("sat1"));
		Play.Do("key return", "frames 150");
		Assert.Null(Lit());
		Play.Do("key r", "frames 40");
		Assert.True(anim.IsPlaying("land1"));
		Play.Do("frames 50");
		Assert.True(anim.IsPlaying("sat1") && Play.Printed("finished the land"));
	}

	[Fact]
	public void ViewerButtonsPlayClipsThatEndSitting()
	{
		Play.Start(4);
		// Scene 4 has buttons named after clips: land1 seats the passenger in the taxi, and wave
		// takes him out to (0.6, 0, -1).
		Play.Do("frames 1", "click land1", "frames 1");
		GameObject dude = GameObject.Find("Dude1");
		Assert.True(dude.animation.IsPlaying("land1"));
		Assert.Equal("Taxi", dude.transform.parent.name);
		Play.Do("frames 50");
		Assert.True(dude.animation.IsPlaying("sat1"));
		Play.Do("click cheer2", "frames 51");
		Assert.True(dude.animation.IsPlaying("sat2") && Play.Shows("2"));
		Play.Do("click wave", "frames 1");
		Assert.Null(dude.transform.parent);
		Assert.Equal(new Vector3(0.6f, 0, -1), dude.transform.position);
	}

	[Fact]
	public void FarRenderersAreSwitchedOffAndBackOn()
	{
		Play.Game();
		Renderer house1 = GameObject.Find("House1").renderer, house2 = GameObject.Find("House2").renderer,
			town = GameObject.Find("Combined mesh").renderer;
		// 250 frames after the start only House1 draws; at House2 only House2 draws; at Town the
		// combined mesh draws instead.
		Play.Do("key return", "frames 250");
		Assert.True(house1.enabled && !house2.enabled && !town.enabled);
		Play.Do("goto House2", "frames 250");
		Assert.True(!house1.enabled && house2.enabled && !town.enabled);
		Play.Do("goto Town", "frames 250");
		Assert.True(town.enabled && !house2.enabled);
	}

	[Fact]
	public void TrailsSeaSplashAndJumpFlamesEndThemselves()
	{
		DrivingTests.Ranked(3);
		Taxi taxi = Play.Find<Taxi>();
		TrailRenderer light = (TrailRenderer)GameObject.Find("LightTrail").renderer;
		TrailRenderer exhaust = (TrailRenderer)GameObject.Find("ExhaustTrail").renderer;
		ParticleEmitter flames = taxi.jumpFlames[0].GetComponent<ParticleEmitter>();
		// The sea texture scrolls at 0.25 per second of Time.time.
		Assert.Equal(Time.time * 0.25f, GameObject.Find("Sea").renderer.sharedMaterial.mainTextureOffset.y, 2);
		Play.Do("axis Vertical -1", "frames 50");
		// Reversing shortens the light trail to 0 and driving forward restores 1.
		Assert.Equal(0f, light.time);
		Play.Do("axis Vertical 1", "frames 100");
		Assert.Equal(1f, light.time);
		Play.Do("goto Nitro", "frames 2", "button Boost 1", "frames 10");
		// The exhaust trail lasts 0.5 while boosting and 0.8 four frames after release.
		Assert.Equal(0.5f, exhaust.time, 2);
		Play.Do("frames 20", "button Boost 0", "frames 4");
		Assert.Equal(0.8f, exhaust.time, 2);
		Play.Do("goto Jumpy", "frames 2", "button Boost 1", "frames 1");
		Assert.True(flames.emit && Taxi.height > 0.3f);
		Play.Do("frames 20");
		// The jump flames still emit 20 frames after launch and must have stopped 10 frames later.
		bool on = flames.emit;
		Play.Do("frames 10");
		Assert.True(on && !flames.emit);
		Play.Do("button Boost 0", "frames 100", "goto SeaCol", "frames 2");
		// Two splashes exist right after the sea hit, and one is gone within 90 frames.
		Assert.Equal(2, Object.FindObjectsOfType(typeof(Splash)).Length);
		Play.Do("frames 90");
		Assert.Single(Object.FindObjectsOfType(typeof(Splash)));
	}

	[Fact]
	public void DataDumpDebugGuiAndFpsCounter()
	{
		DrivingTests.Ranked(1);
		Play.Do("frames 40");
		Assert.Equal("50", GameObject.Find("FPSCounter").guiText.text);
		// d starts the dump, 50 frames of driving follow, d stops it and p prints; both lists are
		// matched as Vector3 text.
		Play.Do("key d", "frames 1", "axis Vertical 1", "frames 50", "key d", "frames 1", "key p", "frames 1");
		Assert.True(Play.Printed("Vector3(735.7, 0.0, 1066.2),\nVector3(7"));
		Assert.True(Play.Printed("Vector3(0.0, 138.0, 0.0),\nVector3(0.0, 138.0, 0.0),"));
		GUIText debug = GameObject.Find("DebugGUI").guiText;
		Play.Do("key =", "frames 1");
		Assert.StartsWith("*** Static ***\nPath: ", debug.text);
		Play.Do("key =", "frames 1");
		Assert.Equal("", debug.text);
		// paused frames are not counted
		Play.Do("key return", "frames 26");
		// 26 frames after resuming give a count of 45 to 50.
		Assert.InRange(int.Parse(GameObject.Find("FPSCounter").guiText.text), 45, 50);
	}

	[Fact]
	public void DebugModeUsesTheDebugListsAndTestModeTheRanksCash()
	{
		Play.Start(2, debug: true);
		Play.Do("frames 200");
		GameControl game = Play.Find<GameControl>();
		// Debug mode plays at rank 12 with the meteor disabled and a single Meteors object.
		Assert.Equal(12, game.rank);
		Assert.False(game.meteor.enabled);
		Assert.Single(Object.FindObjectsOfType(typeof(Meteors)));
		for (int i = 1; i <= 3; i++)
		{
			Vector3 at = GameObject.Find("Dude" + i).transform.position;
			Assert.Contains(GameData.dudePosDebug.Cast<object>(), p => p is Vector3 && Flat((Vector3)p, at) < 0.01f);
		}
		DrivingTests.Ranked(3, test: true);
		// In test mode rank 3 starts with 8250 cash.
		Assert.Equal(8250, GameControl.cash);
	}
}

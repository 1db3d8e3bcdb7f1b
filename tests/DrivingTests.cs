/*
 * Checks driving, the taxi's helper keys, quality switching and the chase camera by scripting
 * input frame by frame and reading scene objects. Ranked loads a saved rank and plays past the
 * first overlay, and tests in other files call it too. The quality tests depend on PlayerPrefs
 * being written to the data path and read back by a second Play.Start.
 */
using Xunit;
using UnityEngine;

public class DrivingTests
{
	// A player saved at RANK plays past the first overlay (each reset raises Taxi.resetPos)
	internal static void Ranked(int rank, bool test = false)
	{
		// The test flag goes on to Play.Start; the debug-mode test in EffectsTests uses it to
		// check the cash a rank gives.
		Play.Start(1, test: test);
		// The rank must be stored before LoadUser reads the saved user.
		PlayerPrefs.SetInt("rank", rank);
		Play.Find<GameStorage>().LoadUser();
		Play.Do("click PLAY", "frames 300", "key return", "frames 20");
	}

	[Fact]
	public void ThrottleSteersBrakesShiftsAndFlips()
	{
		Ranked(1);
		Taxi taxi = Play.Find<Taxi>();
		Vector3 start = taxi.transform.position;
		Play.Do("axis Vertical 1", "frames 150");
		// 150 frames are 3 seconds of full throttle.
		Assert.InRange(Taxi.speed, 28f, 31f);
		Assert.True(Vector3.Dot(taxi.transform.position - start, taxi.transform.forward) > 60);
		// upshifted: first gear would give 1.78
		Assert.InRange(taxi.fxEngine.pitch, 1.1f, 1.4f);
		float heading = taxi.transform.eulerAngles.y;
		Play.Do("axis Horizontal 1", "frames 25");
		Assert.InRange(taxi.transform.eulerAngles.y - heading, 10f, 90f);
		Play.Do("axis Horizontal 0", "axis Vertical 0", "button Handbrake 1", "frames 50");
		Assert.InRange(Taxi.speed, 10f, 22f);
		// The first r lifts the taxi above 1.5 and holds it nearly still; the second lowers it,
		// and 50 frames later it is back on the ground.
		Play.Do("button Handbrake 0", "key r", "frames 1");
		float y = taxi.transform.position.y;
		Assert.True(Taxi.height > 1.5f && taxi.rigidbody.velocity.magnitude < 1);
		Play.Do("key r", "frames 1");
		Assert.True(taxi.transform.position.y < y);
		Play.Do("frames 50");
		Assert.True(Taxi.height < 0.1f);
	}

	[Fact]
	public void ReverseUsesFirstGearAndTheEngineRevsInTheAir()
	{
		Ranked(1);
		Taxi taxi = Play.Find<Taxi>();
		Play.Do("axis Vertical -1", "frames 120");
		Assert.True(Taxi.speed < -20 && taxi.fxEngine.pitch > 1.6f);
		Play.Do("axis Vertical 0", "frames 150", "axis Vertical 1", "key r", "frames 20");
		Assert.Equal(1.5f, taxi.fxEngine.pitch, 2);
	}

	// The stand-in rights a landing body: the taxi is held on its roof, as if wedged
	[Fact]
	public void StuckHelpTurnsAnUpsideDownTaxiUntilItMoves()
	{
		Ranked(1);
		Taxi taxi = Play.Find<Taxi>();
		taxi.transform.position += Vector3.up * 3;
		// Rolling 180 degrees about z puts the taxi on its roof, and with gravity off it stays
		// there.
		taxi.transform.eulerAngles = new Vector3(0, 90, 180);
		taxi.rigidbody.useGravity = false;
		Play.Do("axis Horizontal 1", "frames 45");
		// After 45 frames of steering the centre of mass is still at -1; 30 more frames without
		// movement push it below -1.3 and the body starts to tip, and once gravity lets it move it
		// returns to -1.
		Assert.Equal(-1f, taxi.rigidbody.centerOfMass.y, 2);
		Play.Do("frames 30");
		Assert.True(taxi.rigidbody.centerOfMass.y < -1.3f);
		Assert.NotEqual(0f, taxi.transform.eulerAngles.x, 1);
		taxi.rigidbody.useGravity = true;
		Play.Do("frames 60");
		Assert.Equal(-1f, taxi.rigidbody.centerOfMass.y, 2);
	}

	[Fact]
	public void QToggleSwapsTheSeaGlowAndSavedOption()
	{
		Play.Game();
		GameControl game = Play.Find<GameControl>();
		Play.Do("key q", "frames 1");
		Assert.Equal(QualityLevel.Good, QualitySettings.currentLevel);
		Assert.Equal("seaMaterials[1]", game.sea.renderer.sharedMaterial.name);
		Assert.False(game.glow.enabled || game.sea.enabled);
		// One character per option in the order MUSIC, SOUND FX, HIGH QUALITY, so "110" means only
		// high quality is off.
		Assert.Equal("110", PlayerPrefs.GetString("options", ""));
		// Restarting on the same data path shows that the lowered quality was saved and read back.
		Play.Start(1, data: Engine.DataPath);
		Play.Do("click PLAY", "frames 100");
		game = Play.Find<GameControl>();
		Assert.Equal(QualityLevel.Good, QualitySettings.currentLevel);
		Play.Do("key q", "frames 1");
		Assert.Equal("seaMaterials[0]", game.sea.renderer.sharedMaterial.name);
		Assert.True(game.glow.enabled && game.sea.enabled);
		Assert.Equal("111", PlayerPrefs.GetString("options", ""));
	}

	// Frames here are always 50 fps: the thresholds (inspector values) say it is slow
	[Fact]
	public void FPSCheckerLowersQualityInTwoSteps()
	{
		Play.Start(2);
		FPSChecker checker = Play.Find<FPSChecker>();
		// With 50 frames a second, an interval of 0.5 seconds ends every 25 frames.
		checker.updateInterval = 0.5f;
		Play.Do("frames 30");
		Assert.Equal(QualityLevel.Fantastic, QualitySettings.currentLevel);
		// Thresholds of 60 lie above the steady 50, so each later check counts as slow and quality
		// drops one step, Fantastic to Good and then to Fast.
		checker.fpsDropLevel = checker.fpsCrapLevel = 60;
		Play.Do("frames 25");
		Assert.Equal(QualityLevel.Good, QualitySettings.currentLevel);
		Assert.Equal("seaMaterials[1]", Play.Find<GameControl>().sea.renderer.sharedMaterial.name);
		Play.Do("frames 25");
		Assert.Equal(QualityLevel.Fast, QualitySettings.currentLevel);
	}

	[Fact]
	public void ChaseCameraFollowsCyclesModesAndWidensOnBoost()
	{
		Ranked(1);
		Transform taxi = Play.Find<Taxi>().transform;
		CarCamera01 cam = Play.Find<CarCamera01>();
		MotionBlur blur = cam.GetComponent<MotionBlur>();
		Assert.Equal(20f, Vector3.Distance(cam.transform.position, taxi.position), 0);
		// Each c moves to the next view: 20 units behind the taxi, then 3, then about half a unit,
		// and the third press returns to mode 0.
		Play.Do("key c", "frames 1");
		Assert.Equal(3f, Vector3.Distance(cam.transform.position, taxi.position), 0);
		Play.Do("key c", "frames 1");
		Assert.InRange(Vector3.Distance(cam.transform.position, taxi.position), 0.3f, 0.6f);
		Play.Do("key c", "frames 1", "goto Nitro", "button Boost 1", "frames 100");
		Assert.Equal(0, cam.mode);
		// Boosting widens the field of view from 60 into 75 to 85 and enables motion blur; 110
		// frames after release both are back.
		Assert.InRange(cam.camera.fieldOfView, 75f, 85f);
		Assert.True(blur.enabled);
		Assert.Equal(20f, Vector3.Distance(cam.transform.position, taxi.position), 0);
		Play.Do("button Boost 0", "frames 110");
		Assert.Equal(60f, cam.camera.fieldOfView);
		Assert.False(blur.enabled);
	}

	[Fact]
	public void ChaseCameraStaysOnTheTaxisSideOfAWall()
	{
		Ranked(1);
		Vector3 taxi = Play.Find<Taxi>().transform.position;
		Transform cam = Play.Find<CarCamera01>().transform;
		GameObject wall = new GameObject("Wall");
		wall.layer = 8;
		// The wall is placed on layer 8, halfway between the taxi and the camera.
		wall.transform.position = (taxi + cam.position) / 2;
		wall.AddComponent<BoxCollider>().size = new Vector3(2, 4, 2);
		Play.Do("frames 1");
		// The camera starts 20 units back, so the wall's centre is 10 away and its near face 9; a
		// distance of 8 to 9.5 means the camera was pulled in to the taxi's side.
		Assert.InRange(Vector3.Distance(cam.position, taxi), 8f, 9.5f);
	}
}

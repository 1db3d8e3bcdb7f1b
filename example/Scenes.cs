// The game's scenes, built in code as the Unity editor's scene files would hold them: the game's
// components wired as their fields and lookups need, with blank placeholder art named after the
// field it fills.
using System;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Program.Main sets this from its arguments before any scene is built. Game copies it into
	/// GameControl._DEBUG when it runs, so changing it afterwards does not reach a GameControl that
	/// already exists.
	/// </summary>
	public static bool debug;
	/// <summary>
	/// Copied into GameControl.testMode in the same way, at the moment Game runs.
	/// </summary>
	public static bool test;

	/// <summary>
	/// Each builder is handed to Engine here and not called. Program loads the scene whose number
	/// is its first argument, or 0 (Splash) when there is none.
	/// </summary>
	public static void Register()
	{
		Engine.AddScene(0, Splash);
		Engine.AddScene(1, Menu);
		Engine.AddScene(2, Game);
		Engine.AddScene(3, Video);
		Engine.AddScene(4, Viewer);
	}

	/// <summary>
	/// GUI.Label and GUI.DrawTexture record a texture by its name. Because each placeholder is
	/// named after the field it fills, the host's screen output shows which field was drawn. The
	/// size defaults to 640x480 when none is given.
	/// </summary>
	static Texture2D Tex(string name, int width = 640, int height = 480)
	{
		Texture2D t = new Texture2D(width, height);
		t.name = name;
		return t;
	}
	/// <summary>
	/// Element names carry their index: Texs("perks", 5, 64, 64) gives five 64x64 textures named
	/// perks[0] to perks[4].
	/// </summary>
	static Texture2D[] Texs(string field, int count, int width = 640, int height = 480)
	{
		Texture2D[] list = new Texture2D[count];
		for (int i = 0; i < count; i++)
			list[i] = Tex(field + "[" + i + "]", width, height);
		return list;
	}
	/// <summary>
	/// A playing AudioSource prints its clip's name, so this name is what appears in the output, as
	/// in "sound collect volume 1.00".
	/// </summary>
	static AudioClip Clip(string name)
	{
		AudioClip c = new AudioClip();
		c.name = name;
		return c;
	}
	static Material Mat(string name)
	{
		Material m = new Material();
		m.name = name;
		return m;
	}
	/// <summary>
	/// The parent is set before the position. Every child built in this file is given its parent's
	/// own position, so it starts on top of that parent.
	/// </summary>
	static GameObject Obj(string name, Vector3 position, Transform parent = null)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		go.transform.position = position;
		return go;
	}
	/// <summary>
	/// Trigger boxes are used for the dude, drop, power-ups, drink and obstacle. Solid boxes are
	/// used for the ground, water, lava and the taxi body.
	/// </summary>
	static BoxCollider Box(GameObject go, Vector3 center, Vector3 size, bool trigger)
	{
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.center = center;
		box.size = size;
		box.isTrigger = trigger;
		return box;
	}
	/// <summary>
	/// Every clip gets the same length. AddClip makes the first clip added the Animation's default,
	/// so Play() with no name plays clips[0], which is "wave" for the dudes.
	/// </summary>
	static Animation Anim(GameObject go, float length, params string[] clips)
	{
		Animation anim = go.AddComponent<Animation>();
		foreach (string name in clips)
		{
			AnimationClip clip = new AnimationClip();
			clip.name = name;
			clip.length = length;
			anim.AddClip(clip, name);
		}
		return anim;
	}
	/// <summary>
	/// A null name leaves the source without a clip. Its Play then prints nothing, so such a source
	/// is only heard through PlayOneShot with a clip.
	/// </summary>
	static AudioSource Sound(GameObject go, string clip)
	{
		AudioSource a = go.AddComponent<AudioSource>();
		a.clip = clip == null ? null : Clip(clip);
		return a;
	}
	static GUIClass Gui(GameObject go)
	{
		return go.AddComponent<GUIClass>();
	}

	static void Splash()
	{
		GameObject go = new GameObject("Splash");
		GameSplash s = go.AddComponent<GameSplash>();
		s.GUIClass = Gui(go);
		s.guiSkin = new GUISkin();
		s.splashImages = Texs("splashImages", 3);
		s.bar = Tex("bar", 122, 6);
	}

	/// <summary>
	/// Built like Splash under another object name, plus the splashDurations array.
	/// </summary>
	static void Video()
	{
		GameObject go = new GameObject("SplashVideo");
		GameSplashVideo s = go.AddComponent<GameSplashVideo>();
		s.GUIClass = Gui(go);
		s.guiSkin = new GUISkin();
		s.splashImages = Texs("splashImages", 3);
		// One duration per image, matching the three splashImages.
		s.splashDurations = new float[] { 3, 3, 5 };
		s.bar = Tex("bar", 122, 6);
	}

	static void Menu()
	{
		// The GameStorage object is made before the menu and handed to it as m.main.
		GameStorage storage = new GameObject("GameStorage").AddComponent<GameStorage>();
		storage.fadeOutTexture = Tex("fadeOutTexture", 32, 32);
		GameObject go = new GameObject("Menu");
		GameMenu m = go.AddComponent<GameMenu>();
		m.GUIClass = Gui(go);
		m.guiSkin = new GUISkin();
		m.main = storage;
		m.bg = Tex("bg");
		m.overlayImages = Texs("overlayImages", 6);
		m.bar = Tex("bar", 122, 6);
		m.barRed = Tex("barRed", 50, 13);
		m.areaClosed = Tex("areaClosed", 100, 80);
	}

	/// <summary>
	/// The bare Taxi object has no components; it only supplies the transform that the
	/// AnimationController receives as taxi. Dude1 stands 0.6 off it in x and 1 off it in z.
	/// </summary>
	static void Viewer()
	{
		GameObject taxi = Obj("Taxi", new Vector3(0, 0, 0));
		GameObject dude = Obj("Dude1", new Vector3(0.6f, 0, -1));
		// These are the same ten clips as the game's Dude template, each with length 1, and "wave"
		// is the default.
		Anim(dude, 1, "wave", "sat1", "sat2", "sat3", "land1", "land2", "land3", "cheer1", "cheer2", "cheer3");
		AnimationController ac = dude.AddComponent<AnimationController>();
		ac.DEBUG = true;
		ac.taxi = taxi.transform;
		dude.AddComponent<AnimationControllerGUI>();
	}

	/// <summary>
	/// Objects are built in dependency order. GameData and Utility exist before BuildTaxi reads
	/// game.gameData and before the HUD takes game.util. The taxi exists before the HUD and the
	/// chase camera are pointed at it.
	/// </summary>
	public static void Game()
	{
		// the map: ground on layer Environment (8), its top at y 0, under every GameData position (Drink13 is at x -36.6), water and lava just above it
		GameObject ground = Obj("Ground", new Vector3(1000, -5, 1000));
		ground.layer = 8;
		// The 2200x10x2200 box centred at (1000, -5, 1000) spans -100 to 2100 in x and z, and -10
		// to 0 in y.
		Box(ground, Vector3.zero, new Vector3(2200, 10, 2200), false);
		foreach (string name in new string[] { "SeaCol", "RiverCol", "LavaCol" })
		{
			// The sea sits at x 100, z 100; the river at x 1000, z 700; the lava at x 1900, z 100.
			// Each 150x1x150 box centred at y -0.49 spans -0.99 to 0.01, so its top is 0.01 above
			// the ground's.
			float x = name == "SeaCol" ? 100 : name == "RiverCol" ? 1000 : 1900;
			GameObject area = Obj(name, new Vector3(x, -0.49f, name == "RiverCol" ? 700 : 100));
			area.layer = 8;
			Box(area, Vector3.zero, new Vector3(150, 1, 150), false);
			// Lava gets no WaterCollision, so only the sea and the river can raise the taxi's drag
			// through hitWater.
			if (name != "LavaCol")
				area.AddComponent<WaterCollision>();
		}
		GameObject seaSurface = Obj("Sea", new Vector3(100, 0, 100));
		// The same Material objects go to the renderer and, below, to GameControl.seaMaterials.
		// Reading the renderer's material or materials replaces its array with copies, and after
		// that seaMaterials[0] is no longer the material on the renderer.
		Material[] seaMaterials = new Material[] { Mat("seaMaterials[0]"), Mat("seaMaterials[1]") };
		seaSurface.AddComponent<MeshRenderer>().sharedMaterial = seaMaterials[0];
		Water sea = seaSurface.AddComponent<Water>();
		seaSurface.AddComponent<AnimateUV>();
		for (int i = 1; i <= 2; i++)
		{
			// House1 is at (740, 0, 1100), near the taxi's start at x 735.7, z 1066.2. House2 is
			// at (100, 0, 1900).
			GameObject house = Obj("House" + i, new Vector3(i == 1 ? 740 : 100, 0, i == 1 ? 1100 : 1900));
			house.tag = "LOD";
			house.AddComponent<MeshRenderer>();
		}
		new GameObject("LOD").AddComponent<LOD>();
		GameObject town = Obj("Town", new Vector3(1500, 0, 1500));
		town.AddComponent<LODCombined>();
		// Both children take Town's position and carry the same name, "Combined mesh".
		for (int i = 0; i < 2; i++)
			Obj("Combined mesh", town.transform.position, town.transform).AddComponent<MeshRenderer>();

		GameObject control = new GameObject("GameControl");
		GameControl game = control.AddComponent<GameControl>();
		control.AddComponent<FPSChecker>();
		game._DEBUG = debug;
		game.testMode = test;
		game.gameData = new GameObject("GameData").AddComponent<GameData>();
		game.util = new GameObject("Utility").AddComponent<Utility>();
		game.sea = sea;
		game.seaMaterials = seaMaterials;

		SoundFX sfx = new GameObject("SoundFX").AddComponent<SoundFX>();
		// The SoundFX object gets an AudioSource with no clip. The four clips set below go into
		// separate fields.
		Sound(sfx.gameObject, null);
		sfx.game = game;
		sfx.collect = Clip("collect");
		sfx.pickupDude = Clip("pickupDude");
		sfx.radioCollect = Clip("radioCollect");
		sfx.radioDrop = Clip("radioDrop");
		GameObject music = new GameObject("Music");
		Sound(music, null);
		music.AddComponent<Music>();
		// Text set on these GUIText components appears in the host's screen output under the
		// object's name, as in guitext FPSCounter "...". This happens only while the component is
		// enabled and its text is not empty.
		GameObject debugText = new GameObject("DebugGUI");
		debugText.AddComponent<GUIText>();
		debugText.AddComponent<DebugGUI>();
		GameObject fpsText = new GameObject("FPSCounter");
		fpsText.AddComponent<GUIText>();
		fpsText.AddComponent<FPSCounter>();

		// BuildTaxi reads game.gameData, so GameData has to be assigned first, as it is above.
		Taxi taxi = BuildTaxi(game);
		game.taxi = taxi;

		GameObject hudObject = new GameObject("GameHUD");
		GameHUD hud = hudObject.AddComponent<GameHUD>();
		hud.GUIClass = Gui(hudObject);
		hud.guiSkin = new GUISkin();
		hud.game = game;
		hud.util = game.util;
		hud.taxi = taxi;
		hud.dashboard = Tex("dashboard");
		hud.speedo = Tex("speedo", 22, 96);
		hud.nitroBar = Tex("nitroBar", 56, 6);
		hud.damageBar = Tex("damageBar", 122, 6);
		hud.dudeMarker = Tex("dudeMarker", 64, 64);
		hud.dudeMarkerOff = Tex("dudeMarkerOff", 64, 64);
		hud.dropMarker = Tex("dropMarker", 64, 64);
		hud.dropMarkerOff = Tex("dropMarkerOff", 64, 64);
		hud.taxiMarker = Tex("taxiMarker", 16, 16);
		hud.btnEnter = Tex("btnEnter", 100, 40);
		hud.perks = Texs("perks", 5, 64, 64);
		hud.overlayImages = Texs("overlayImages", 15);
		hud.overlayRanks = Texs("overlayRanks", 2);
		hud.areaClosed = Tex("areaClosed", 100, 80);
		// The HUD is built after the taxi and then linked both ways, with GameControl and Taxi
		// each getting it here.
		game.hud = hud;
		taxi.hud = hud;

		GameObject bgmeteors = new GameObject("BGMeteors");
		// The camera starts at (735, 5, 1050), which is 5 up and 16.2 less in z than the taxi's
		// start. The MainCamera tag is what lets Camera.main find it while it is enabled.
		GameObject cam = Obj("Main Camera", new Vector3(735, 5, 1050));
		cam.tag = "MainCamera";
		game.mainCamera = cam.AddComponent<Camera>();
		CarCamera01 chase = cam.AddComponent<CarCamera01>();
		chase.target = taxi.transform;
		chase.taxi = taxi;
		chase.bgmeteors = bgmeteors.transform;
		cam.AddComponent<MotionBlur>();
		game.glow = cam.AddComponent<GlowThresholdEffect>();
		// The map camera sits 1800 above the map centre at x 1000, z 1000 and is pitched 90
		// degrees to look straight down. It starts disabled. Once enabled, its depth of 1 against
		// the main camera's 0 makes it the one shown, since the deepest enabled camera is shown.
		GameObject map = Obj("Map Camera", new Vector3(1000, 1800, 1000));
		map.transform.eulerAngles = new Vector3(90, 0, 0);
		game.mapCamera = map.AddComponent<Camera>();
		game.mapCamera.enabled = false;
		game.mapCamera.depth = 1;
		GameObject flareCam = Obj("Flare Camera", new Vector3(0, 0, 0));
		// The flare camera is disabled; its FlareCamera component is what GameControl gets as
		// dudeFlare.
		flareCam.AddComponent<Camera>().enabled = false;
		game.dudeFlare = flareCam.AddComponent<FlareCamera>();

		// the passenger and drop point templates, cloned by GameControl
		GameObject dude = Obj("Dude", new Vector3(0, -100, 0));
		// The template sits at y -100, below the ground box, which spans -10 to 0.
		DudeControl dc = dude.AddComponent<DudeControl>();
		dc.texBody = Texs("texBody", 3, 64, 64);
		dc.texFace = Texs("texFace", 3, 64, 64);
		dc.cheers = new AudioClip[] { Clip("cheers[0]"), Clip("cheers[1]"), Clip("cheers[2]") };
		Anim(dude, 1, "wave", "sat1", "sat2", "sat3", "land1", "land2", "land3", "cheer1", "cheer2", "cheer3");
		dude.AddComponent<AnimationController>().taxi = taxi.transform;
		dude.AddComponent<DudeAnimation>();
		Sound(dude, null);
		// The 2x2x2 trigger is raised by 1, so it spans from the dude's feet to 2 above them.
		Box(dude, new Vector3(0, 1, 0), new Vector3(2, 2, 2), true);
		GameObject glow = Obj("DudeGlow", dude.transform.position, dude.transform);
		glow.AddComponent<ParticleEmitter>();
		glow.AddComponent<Light>();
		// The mesh's material order is face first, then body.
		Obj("DudeMesh", dude.transform.position, dude.transform).AddComponent<SkinnedMeshRenderer>().sharedMaterials =
			new Material[] { Mat("dudeFace"), Mat("dudeBody") };
		game.dude = dc;
		GameObject drop = Obj("Drop", new Vector3(0, -100, 0));
		game.drop = drop.AddComponent<DropOff>();
		// The drop trigger is a 6x6 column 40 tall, reaching 20 above and 20 below the drop point.
		Box(drop, Vector3.zero, new Vector3(6, 40, 6), true);
		Obj("DropParticles", drop.transform.position, drop.transform).AddComponent<ParticleEmitter>();
		for (int i = 1; i <= 3; i++)
		{
			GameObject flare = Obj("DudeFlare" + i, new Vector3(0, -100, 0));
			flare.AddComponent<DudeFlare>();
			flare.AddComponent<ParticleEmitter>();
			flare.AddComponent<Light>();
		}

		// All six power-ups wait at y -2000 and share the PowerUp tag and a 3x3x3 trigger. Only
		// Health is assigned to game.powerup.
		foreach (string name in new string[] { "Health", "Nitro", "Shield", "Jumpy", "Hover", "Glide" })
		{
			GameObject pu = Obj(name, new Vector3(0, -2000, 0));
			pu.tag = "PowerUp";
			PowerUp p = pu.AddComponent<PowerUp>();
			Box(pu, Vector3.zero, new Vector3(3, 3, 3), true);
			if (name == "Health")
				game.powerup = p;
		}
		GameObject drink = Obj("Drink", new Vector3(0, -100, 0));
		drink.tag = "Drink";
		drink.AddComponent<Drink>();
		Box(drink, Vector3.zero, new Vector3(2, 2, 2), true);

		// The meteor and the explosion wait at y -1000, each with its named clip on its
		// AudioSource.
		GameObject meteor = Obj("Meteor", new Vector3(0, -1000, 0));
		Sound(meteor, "meteor");
		game.meteor = meteor.AddComponent<Meteors>();
		GameObject explosion = Obj("Explosion", new Vector3(0, -1000, 0));
		Sound(explosion, "explosion");
		explosion.AddComponent<ExplosionDestroy>();

		// The obstacle shares the taxi's start x of 735.7 and sits 16.2 less in z (1066.2 - 1050).
		// Its 4x2x1 trigger is raised by 1, so it spans y 0 to 2.
		GameObject obstacle = Obj("Obstacle", new Vector3(735.7f, 0, 1050));
		Sound(obstacle, null);
		CarBump bump = obstacle.AddComponent<CarBump>();
		bump.bumpFX = Clip("bumpFX");
		bump.splashFX = Clip("splashFX");
		Box(obstacle, new Vector3(0, 1, 0), new Vector3(4, 2, 1), true);
	}

	static Taxi BuildTaxi(GameControl game)
	{
		GameObject go = Obj("Taxi", new Vector3(735.7f, 0.36f, 1066.2f));
		Rigidbody body = go.AddComponent<Rigidbody>();
		body.mass = 250;
		body.drag = 0.3f;
		// The body box is 0.7 high and centred at the taxi's y of 0.36, which puts its bottom at
		// 0.01, just above the ground's top at 0. The TaxiStock child below gets a box of the same
		// size.
		Box(go, Vector3.zero, new Vector3(1.6f, 0.7f, 3.6f), false);
		Taxi taxi = go.AddComponent<Taxi>();
		go.AddComponent<DataDump>().trans = go.transform;
		taxi.game = game;
		taxi.gameData = game.gameData;
		Box(Obj("TaxiStock", go.transform.position, go.transform), Vector3.zero, new Vector3(1.6f, 0.7f, 3.6f), false);
		Transform[] wheels = new Transform[4];
		// Even indices take +0.7 in x and the first two take +1.2 in z. The order FR, FL, BR, BL
		// therefore gives offsets (0.7, 1.2), (-0.7, 1.2), (0.7, -1.2) and (-0.7, -1.2), all 0.1
		// below the centre, and the four assignments below rely on that order.
		for (int i = 0; i < 4; i++)
			wheels[i] = Obj("Wheel" + new string[] { "FR", "FL", "BR", "BL" }[i],
				go.transform.position + new Vector3(i % 2 == 0 ? 0.7f : -0.7f, -0.1f, i < 2 ? 1.2f : -1.2f), go.transform).transform;
		taxi.wheelFR = wheels[0];
		taxi.wheelFL = wheels[1];
		taxi.wheelBR = wheels[2];
		taxi.wheelBL = wheels[3];
		taxi.fxEngine = Sound(Obj("fxEngine", go.transform.position, go.transform), "engine");
		taxi.fxRumble = Sound(Obj("fxRumble", go.transform.position, go.transform), "rumble");
		taxi.fxBoost = Sound(Obj("fxBoost", go.transform.position, go.transform), "boost");
		taxi.fxJumpBoost = Sound(Obj("fxJumpBoost", go.transform.position, go.transform), "jumpBoost");
		// There is one open/close pair per perk, and the pairs for perks[2] and perks[4] have the
		// same names. Through Anim each clip lasts 0.5, and the Open clip becomes the default.
		string[][] perkClips = new string[][] {
			new string[] { "HovercraftOpen", "HovercraftClose" }, new string[] { "WingsOpen", "WingsClose" },
			new string[] { "JumpOpen", "JumpClose" }, new string[] { "ShieldOpen", "ShieldClose" }, new string[] { "JumpOpen", "JumpClose" } };
		taxi.perks = new GameObject[5];
		for (int i = 0; i < 5; i++)
		{
			taxi.perks[i] = Obj("perks[" + i + "]", go.transform.position, go.transform);
			Anim(taxi.perks[i], 0.5f, perkClips[i]);
		}
		taxi.nitroFlames = new ParticleEmitter[2];
		for (int i = 0; i < 2; i++)
			taxi.nitroFlames[i] = Obj("nitroFlames[" + i + "]", go.transform.position, go.transform).AddComponent<ParticleEmitter>();
		taxi.jumpFlames = new OneShotParticles[2];
		for (int i = 0; i < 2; i++)
		{
			// Each jump flame gets its ParticleEmitter before its OneShotParticles, on the same
			// object.
			GameObject flame = Obj("jumpFlames[" + i + "]", go.transform.position, go.transform);
			flame.AddComponent<ParticleEmitter>();
			taxi.jumpFlames[i] = flame.AddComponent<OneShotParticles>();
		}
		taxi.hoverFroth = Obj("hoverFroth", go.transform.position, go.transform).AddComponent<ParticleEmitter>();
		// The splash is not a child of the taxi; it waits at y -1000.
		taxi.splash = Obj("Splash", new Vector3(0, -1000, 0)).AddComponent<Splash>();
		taxi.bodyMaterial = Mat("bodyMaterial");
		taxi.wheelsMaterial = Mat("wheelsMaterial");
		taxi.bodyTextures = Texs("bodyTextures", 2, 256, 256);
		taxi.wheelTextures = Texs("wheelTextures", 2, 64, 64);
		// Each trail object gets its TrailRenderer before its LightTrail or ExhaustTrail
		// component.
		Obj("LightTrail", go.transform.position, go.transform).AddComponent<TrailRenderer>().gameObject.AddComponent<LightTrail>();
		Obj("ExhaustTrail", go.transform.position, go.transform).AddComponent<TrailRenderer>().gameObject.AddComponent<ExhaustTrail>();
		return taxi;
	}
}

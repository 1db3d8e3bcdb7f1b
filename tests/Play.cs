// Runs the example's scenes from typed commands, as a player would, each test from a fresh start
using System;
using System.IO;
using System.Linq;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

public static class Play
{
	// A fresh start of the program in a new data folder (PlayerPrefs and the music file), at SCENE
	public static void Start(int scene, bool debug = false, bool test = false, string data = null)
	{
		// Without DATA a new temp folder holds only the music file, so no PlayerPrefs carry over
		// from an earlier test.
		if (data == null)
		{
			data = Path.Combine(Path.GetTempPath(), "taxi-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(data);
			File.Copy(Path.Combine(AppContext.BaseDirectory, "Data", "ElectrofunkCabbie.ogg"), Path.Combine(data, "ElectrofunkCabbie.ogg"));
		}
		Engine.DataPath = data;
		Engine.AbsoluteURL = null;
		Engine.Out = null;
		Engine.Log.Clear();
		// A fixed seed makes the random draws repeat from run to run.
		UnityEngine.Random.InitState(7);
		// the statics a new process would start with
		GameHUD.overlayIndex = GameHUD.overlayRankIndex = -1;
		GameHUD.paused = GameControl.paused = GameControl.timeActive = false;
		GameControl.cash = 2000;
		Taxi.damage = 0;
		Taxi.nitro = 0;
		Taxi.perkActive = 4;
		Taxi.gliding = Taxi.shielding = Taxi.boosting = Taxi.onWater = Taxi.floating = false;
		DataDump.dataString1 = DataDump.dataString2 = "";
		// The flags and statics are all set before Register and Reset. Load comes last, so the
		// scene starts with every value above.
		Scenes.debug = debug;
		Scenes.test = test;
		Scenes.Register();
		Engine.Reset();
		Engine.Load(scene);
	}

	// From the menu into the game, up to the first round's overlay
	public static void Game()
	{
		Start(1);
		Do("click PLAY", "frames 300");
	}

	public static void Do(params string[] commands)
	{
		foreach (string c in commands)
			Program.Run(c);
	}

	// N frames, each with the layout event that Unity sends to OnGUI before the repaint
	public static void Frames(int n, Action onGUI)
	{
		for (int i = 0; i < n; i++)
		{
			Event.current = new Event { type = EventType.Layout };
			Camera.current = Camera.main;
			onGUI();
			Do("frames 1");
		}
	}

	public static bool Shows(string text)
	{
		return GUI.Drawn.Any(r => r.text == text);
	}
	public static bool Printed(string line)
	{
		return Engine.Log.Any(l => l.Contains(line));
	}
	public static T Find<T>() where T : Component
	{
		// Returns the first object of type T, or null when there is none.
		return (T)UnityEngine.Object.FindObjectOfType(typeof(T));
	}
}

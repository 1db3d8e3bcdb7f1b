// The host's part of the Unity player: registers the scenes, loads one and runs frames from typed
// commands (see README.md).
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		int scene = args.Length > 0 ? int.Parse(args[0]) : 0;
		Scenes.debug = Array.IndexOf(args, "debug") > 0;
		Scenes.test = Array.IndexOf(args, "test") > 0;
		Engine.DataPath = Path.Combine(AppContext.BaseDirectory, "Data");
		Scenes.Register();
		Engine.Reset();
		Engine.Load(scene);
		string line;
		while ((line = Console.ReadLine()) != null && Run(line.Trim()))
		{
		}
	}

	// Runs one typed command; false when the host should stop
	public static bool Run(string line)
	{
		string[] words = line.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
		string rest = words.Length > 1 ? words[1] : "";
		string[] parts = rest.Split(' ');
		switch (words.Length > 0 ? words[0] : "")
		{
			case "frames":
				int n = rest == "" ? 1 : int.Parse(rest);
				for (int i = 0; i < n; i++)
					Engine.Frame();
				break;
			case "key":
				Input.Press(rest);
				break;
			case "axis":
				Input.SetAxis(parts[0], float.Parse(parts[1], CultureInfo.InvariantCulture));
				break;
			case "button":
				Input.SetButton(parts[0], parts[1] == "1");
				break;
			case "click":
				GUI.Click(rest);
				break;
			case "goto":
				Goto(rest);
				break;
			case "screen":
				foreach (GUIRecord r in GUI.Drawn)
					Console.WriteLine(r);
				foreach (GUIText t in UnityEngine.Object.FindObjectsOfType(typeof(GUIText)))
					if (t.enabled && t.text != "")
						Console.WriteLine("guitext " + t.name + " \"" + t.text.Replace("\n", "\\n") + "\"");
				break;
			case "quit":
				return false;
			case "":
				break;
			default:
				Console.WriteLine("unknown command: " + line);
				break;
		}
		return true;
	}

	// The player drives there: the taxi is placed at the named object, keeping its velocity
	static void Goto(string name)
	{
		GameObject target = GameObject.Find(name);
		Taxi taxi = (Taxi)UnityEngine.Object.FindObjectOfType(typeof(Taxi));
		if (!target || !taxi)
			Console.WriteLine(taxi ? "nothing named " + name : "no taxi in this scene");
		else
			taxi.transform.position = target.transform.position;
	}
}

// Plain stand-in for the Unity player's loop (scenes, frames, messages, Invoke, coroutines) and its
// small services (Time, Input, Application, PlayerPrefs, WWW, Debug, Screen, QualitySettings):
// written from the game's calls, not Unity's code. The host (example/) drives it through Engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		static Dictionary<int, Action> scenes = new Dictionary<int, Action>();
		static List<GameObject> objects = new List<GameObject>();
		static List<Coroutine> coroutines = new List<Coroutine>();
		static List<MonoBehaviour> toWake = new List<MonoBehaviour>();
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static bool loading;
		static int pendingLevel = -1;
		static double time;

		public static int level = -1;
		public static string DataPath = ".";
		public static string AbsoluteURL;
		public static TextWriter Out = Console.Out;
		public static List<string> Log = new List<string>();

		public static void AddScene(int level, Action build) { scenes[level] = build; }
		public static bool HasScene(int level) { return scenes.ContainsKey(level); }

		// Forgets every object and the clock, as a fresh start of the player
		public static void Reset()
		{
			objects.Clear();
			coroutines.Clear();
			toWake.Clear();
			pendingLevel = level = -1;
			time = 0;
			Time.time = Time.deltaTime = 0;
			Time.timeScale = 1;
			Input.Clear();
			GUI.Clear();
			QualitySettings.currentLevel = QualityLevel.Fantastic;
			AudioListener.volume = 1;
			PlayerPrefs.Load();
		}

		// Loads a scene: the old scene's objects go (but those kept by DontDestroyOnLoad), the new ones are
		// built by the host, then Main() and Awake() run on them
		public static void Load(int newLevel)
		{
			foreach (GameObject go in objects.ToList())
				if (!go.transform.root.gameObject.keep)
					Object.Destroy(go);
			objects.RemoveAll(g => g.destroyed);
			coroutines.RemoveAll(c => !c.owner);
			loading = true;
			scenes[newLevel]();
			loading = false;
			level = newLevel;
			List<MonoBehaviour> woken = toWake.ToList();
			toWake.Clear();
			foreach (MonoBehaviour mb in woken)
				Call(mb, "Main", new object[0]);
			foreach (MonoBehaviour mb in woken)
				Wake(mb);
		}
		internal static void LoadLater(int newLevel) { pendingLevel = newLevel; }

		internal static void Add(GameObject go) { objects.Add(go); }
		internal static IEnumerable<GameObject> Newest()
		{
			for (int i = objects.Count - 1; i >= 0; i--)
				if (!objects[i].destroyed)
					yield return objects[i];
		}
		internal static void Wake(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null || mb.awoken)
				return;
			if (loading)
			{
				toWake.Add(mb);
				return;
			}
			mb.awoken = true;
			Call(mb, "Awake", new object[0]);
		}

		// The behaviours that get messages: enabled, on active objects
		static List<MonoBehaviour> Behaviours(bool all)
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToList())
				if (go.activeInScene)
					foreach (Component c in go.components.ToList())
						if (c is MonoBehaviour && (all || ((MonoBehaviour)c).enabled))
							list.Add((MonoBehaviour)c);
			return list;
		}
		static void Send(string method)
		{
			foreach (MonoBehaviour mb in Behaviours(false))
			{
				if (!mb || !mb.enabled || !mb.started || !mb.gameObject.activeInScene)
					continue;
				if (method == "OnGUI")
					GUI.ResetState();
				Call(mb, method, new object[0]);
			}
		}

		// Calls a method by name, as Unity's messages do; an exception is logged and the frame goes on
		internal static object Call(Component target, string name, object[] args)
		{
			string key = target.GetType().FullName + "." + name + "/" + args.Length;
			MethodInfo m;
			if (!methods.TryGetValue(key, out m))
			{
				for (Type t = target.GetType(); m == null && t != null; t = t.BaseType)
					m = t.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args.Length);
				methods[key] = m;
			}
			if (m == null)
				return null;
			try
			{
				return m.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				Exception inner = e.InnerException;
				Print(inner.GetType().Name + ": " + inner.Message + " in " + target.GetType().Name + "." + name + inner.StackTrace);
				return null;
			}
		}

		// One frame of 0.02 s
		public static void Frame()
		{
			Input.BeginFrame();
			foreach (MonoBehaviour mb in Behaviours(false))
			{
				if (mb.started || !mb)
					continue;
				mb.started = true;
				IEnumerator routine = Call(mb, "Start", new object[0]) as IEnumerator;
				if (routine != null)
					StartCoroutine(mb, routine);
			}
			Time.deltaTime = Time.fixedDeltaTime * Time.timeScale;
			time += Time.deltaTime;
			Time.time = (float)time;
			// Here FixedUpdate and the physics step run at most once per frame, on the same 0.02 s
			// step, while Unity runs them as many times as the elapsed frame time needs.
			if (Time.timeScale > 0)
			{
				Send("FixedUpdate");
				Physics.Step(Time.deltaTime);
			}
			Send("Update");
			foreach (MonoBehaviour mb in Behaviours(true))
			{
				foreach (KeyValuePair<float, string> due in mb.invokes.Where(i => i.Key <= Time.time + 0.0001f).ToList())
				{
					mb.invokes.Remove(due);
					if (mb)
						Call(mb, due.Value, new object[0]);
				}
			}
			foreach (Coroutine c in coroutines.ToList())
				if (c.owner && c.owner.gameObject.activeInScene && Ready(c))
					Advance(c);
			foreach (GameObject go in objects.ToList())
				if (go.activeInScene && go.animation)
					go.animation.Step(Time.deltaTime);
			Send("LateUpdate");
			GUI.BeginFrame();
			Send("OnGUI");
			GUI.Click(null);
			Camera.current = null;
			Input.EndFrame();
			objects.RemoveAll(g => g.destroyed);
			if (pendingLevel >= 0)
			{
				int next = pendingLevel;
				pendingLevel = -1;
				Load(next);
			}
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine();
			c.owner = owner;
			c.routine = routine;
			coroutines.Add(c);
			Advance(c);
			return c;
		}
		static bool Ready(Coroutine c)
		{
			if (c.waiting is WaitForSeconds)
				return Time.time + 0.0001f >= c.wakeTime;
			if (c.waiting is Coroutine)
				return !coroutines.Contains((Coroutine)c.waiting);
			return true;
		}
		static void Advance(Coroutine c)
		{
			bool more;
			try
			{
				more = c.routine.MoveNext();
			}
			catch (Exception e)
			{
				Print(e.GetType().Name + ": " + e.Message + " in coroutine of " + c.owner.GetType().Name + e.StackTrace);
				more = false;
			}
			if (!more)
			{
				coroutines.Remove(c);
				return;
			}
			c.waiting = c.routine.Current;
			if (c.waiting is WaitForSeconds)
				c.wakeTime = Time.time + ((WaitForSeconds)c.waiting).seconds;
		}

		internal static void Print(string line)
		{
			Log.Add(line);
			if (Out != null)
				Out.WriteLine(line);
		}
	}

	public static class Time
	{
		public static float time;
		public static float deltaTime;
		public static float fixedDeltaTime = 0.02f;
		public static float timeScale = 1;
	}

	public static class Input
	{
		static HashSet<string> pressed = new HashSet<string>();
		static HashSet<string> down = new HashSet<string>();
		static Dictionary<string, float> axes = new Dictionary<string, float>();
		static HashSet<string> buttons = new HashSet<string>();

		// Host side: key K is down in the next frame; an axis keeps its value until changed; a button is held
		public static void Press(string key) { pressed.Add(key); }
		public static void SetAxis(string name, float value) { axes[name] = value; }
		public static void SetButton(string name, bool held)
		{
			if (held)
				buttons.Add(name);
			else
				buttons.Remove(name);
		}
		internal static void Clear()
		{
			pressed.Clear();
			down.Clear();
			axes.Clear();
			buttons.Clear();
		}
		internal static void BeginFrame()
		{
			down = new HashSet<string>(pressed);
			pressed.Clear();
		}
		internal static void EndFrame() { down.Clear(); }

		public static bool GetKeyDown(string name) { return down.Contains(name); }
		public static float GetAxis(string name)
		{
			float v;
			return axes.TryGetValue(name, out v) ? v : 0;
		}
		public static bool GetButton(string name) { return buttons.Contains(name); }
	}

	public static class Application
	{
		/// <summary>
		/// Always false in this stub, while Unity gives true when running inside the editor.
		/// </summary>
		public static bool isEditor { get { return false; } }
		public static int loadedLevel { get { return Engine.level; } }
		public static string dataPath { get { return Engine.DataPath; } }
		public static string absoluteURL
		{
			get { return Engine.AbsoluteURL ?? new Uri(Path.GetFullPath(Engine.DataPath)).AbsoluteUri; }
		}
		public static void LoadLevel(int level) { Engine.LoadLater(level); }
		public static bool CanStreamedLevelBeLoaded(int level) { return Engine.HasScene(level); }
		/// <summary>
		/// Only 1 or 0 here, for a scene that is or is not registered, while Unity reports the
		/// fraction streamed so far.
		/// </summary>
		public static float GetStreamProgressForLevel(int level) { return Engine.HasScene(level) ? 1 : 0; }
		/// <summary>
		/// Only logs the address in this stub, while Unity opens it in a browser.
		/// </summary>
		public static void OpenURL(string url) { Engine.Print("OpenURL " + url); }
	}

	// A plain key/value file in the data folder, written on each Set
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values = new Dictionary<string, string>();
		static string loaded;
		static string File { get { return Path.Combine(Engine.DataPath, "PlayerPrefs.txt"); } }

		internal static void Load()
		{
			loaded = File;
			values.Clear();
			if (System.IO.File.Exists(File))
				foreach (string line in System.IO.File.ReadAllLines(File))
					if (line.Contains('='))
						values[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
		}
		static void Save()
		{
			System.IO.File.WriteAllLines(File, values.Select(p => p.Key + "=" + p.Value));
		}
		public static int GetInt(string key, int defaultValue)
		{
			int v;
			if (loaded != File)
				Load();
			return values.ContainsKey(key) && int.TryParse(values[key], out v) ? v : defaultValue;
		}
		public static string GetString(string key, string defaultValue)
		{
			if (loaded != File)
				Load();
			return values.ContainsKey(key) ? values[key] : defaultValue;
		}
		public static void SetInt(string key, int value) { SetString(key, value.ToString()); }
		/// <summary>
		/// Each Set rewrites the whole file at once here, while Unity keeps changes in memory until
		/// PlayerPrefs.Save or quitting.
		/// </summary>
		public static void SetString(string key, string value)
		{
			if (loaded != File)
				Load();
			values[key] = value;
			Save();
		}
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	// Reads a local file or file URL at once
	public sealed class WWW
	{
		public byte[] bytes;
		public string error;
		string url;

		/// <summary>
		/// The file is read synchronously in the constructor and isDone is always true, while
		/// Unity's WWW downloads in the background and reports isDone false until the download
		/// finishes.
		/// </summary>
		public WWW(string url)
		{
			this.url = url;
			try
			{
				bytes = System.IO.File.ReadAllBytes(url.StartsWith("file:") ? new Uri(url).LocalPath : url);
			}
			catch (Exception e)
			{
				error = e.Message;
			}
		}
		public bool isDone { get { return true; } }
		public AudioClip oggVorbis
		{
			get
			{
				// The clip is named after the file but holds no decoded sound here, while Unity
				// decodes the Ogg data into the clip.
				if (bytes == null || bytes.Length < 4 || bytes[0] != 'O' || bytes[1] != 'g' || bytes[2] != 'g' || bytes[3] != 'S')
					return null;
				AudioClip clip = new AudioClip();
				clip.name = Path.GetFileNameWithoutExtension(url);
				return clip;
			}
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Print(message == null ? "Null" : message.ToString()); }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 640 by 480 in this stub, while Unity reports the current window or screen size.
		/// </summary>
		public static int width { get { return 640; } }
		public static int height { get { return 480; } }
	}

	public enum QualityLevel { Fastest, Fast, Simple, Good, Beautiful, Fantastic }

	public static class QualitySettings
	{
		public static QualityLevel currentLevel = QualityLevel.Fantastic;
	}

	public static class Resources
	{
		public static Object LoadAssetAtPath(string path, Type type) { return null; }
	}

	public static class LayerMask
	{
		public static int NameToLayer(string name)
		{
			return name == "Environment" ? 8 : name == "EnvironmentNoref" ? 9 : name == "Default" ? 0 : -1;
		}
	}
}

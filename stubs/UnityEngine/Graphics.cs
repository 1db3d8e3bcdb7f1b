// Plain stand-in for Unity's GUI, camera, rendering, audio and animation components, written from the
// game's calls: not Unity's code. Nothing is drawn or heard: GUI calls are recorded per frame for the
// host, sounds print their clip's name, materials and textures are plain state.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width;
		public int height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Vector2 mainTextureOffset;
		Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

		public Material() { }
		public Material(Material source)
		{
			name = source.name;
			color = source.color;
			mainTextureOffset = source.mainTextureOffset;
			textures = new Dictionary<string, Texture>(source.textures);
			offsets = new Dictionary<string, Vector2>(source.offsets);
		}
		public void SetTexture(string property, Texture texture) { textures[property] = texture; }
		public Texture GetTexture(string property)
		{
			Texture t;
			return textures.TryGetValue(property, out t) ? t : null;
		}
		public void SetTextureOffset(string property, Vector2 offset) { offsets[property] = offset; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material[] shared = new Material[0];
		bool instanced;

		internal override Component Clone()
		{
			Renderer copy = (Renderer)MemberwiseClone();
			copy.shared = (Material[])shared.Clone();
			copy.instanced = false;
			return copy;
		}
		public Material sharedMaterial
		{
			get { return shared.Length > 0 ? shared[0] : null; }
			set { shared = new Material[] { value }; instanced = false; }
		}
		public Material[] sharedMaterials { get { return shared; } set { shared = value; instanced = false; } }
		// As in Unity, the first use gives this renderer its own copies
		public Material[] materials
		{
			get
			{
				if (!instanced)
				{
					// The copies keep the source's name, whereas Unity names such instances with "
					// (Instance)" appended.
					shared = shared.Select(m => m == null ? null : new Material(m)).ToArray();
					instanced = true;
				}
				return shared;
			}
			set { sharedMaterials = value; instanced = true; }
		}
		public Material material
		{
			get { return materials.Length > 0 ? materials[0] : null; }
			set { materials = new Material[] { value }; }
		}
	}

	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { }
	public class TrailRenderer : Renderer
	{
		public float time = 1;
	}

	public class Light : Behaviour { }

	public class ParticleEmitter : Component
	{
		public bool emit = true;
	}

	public class GUIText : Behaviour
	{
		public string text = "";
	}

	public class GUISkin : Object { }

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		public float depth;

		public static Camera current;
		public static Camera main
		{
			get
			{
				return (Camera)Object.FindObjectsOfType(typeof(Camera)).FirstOrDefault(c => ((Camera)c).enabled && ((Camera)c).tag == "MainCamera");
			}
		}
		// The enabled camera that is on screen: the deepest of those enabled
		internal static Camera Showing()
		{
			return Object.FindObjectsOfType(typeof(Camera)).Cast<Camera>().Where(c => c.enabled && c.gameObject.activeInScene)
				.OrderByDescending(c => c.depth).FirstOrDefault();
		}
		// Perspective projection: x and y in 0..1 across the view, z the distance in front (negative behind)
		public Vector3 WorldToViewportPoint(Vector3 p)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			float tan = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			float z = Mathf.Abs(local.z) < 0.0001f ? 0.0001f : local.z;
			float aspect = (float)Screen.width / Screen.height;
			return new Vector3(0.5f + local.x / (z * tan * aspect) * 0.5f, 0.5f + local.y / (z * tan) * 0.5f, local.z);
		}
	}

	public class AudioClip : Object
	{
		/// <summary>
		/// Every clip reports a length of 1 unless it is set, whereas Unity's length is the clip's
		/// real duration.
		/// </summary>
		public float length = 1;
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	// Plays nothing: Play and PlayOneShot print the clip's name, as a speaker would
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public float pitch = 1;
		public bool ignoreListenerVolume;
		public bool isPlaying;

		public void Play()
		{
			// isPlaying stays true until Stop is called, whereas in Unity it turns false once a
			// non-looping clip ends.
			isPlaying = true;
			Sound(clip, volume);
		}
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { PlayOneShot(clip, 1); }
		public void PlayOneShot(AudioClip clip, float scale) { Sound(clip, volume * scale); }
		void Sound(AudioClip clip, float v)
		{
			v *= ignoreListenerVolume ? 1 : AudioListener.volume;
			if (clip && v > 0)
				Engine.Print("sound " + clip.name + " volume " + v.ToString("0.00", CultureInfo.InvariantCulture));
		}
	}

	public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

	public sealed class AnimationEvent
	{
		public float time;
		public string functionName;
	}

	public class AnimationClip : Object
	{
		public float length = 1;
		internal List<AnimationEvent> events = new List<AnimationEvent>();
		public void AddEvent(AnimationEvent e) { events.Add(e); }
	}

	public sealed class AnimationState
	{
		public string name;
		public AnimationClip clip;
		public float time;
		public float length { get { return clip.length; } }
	}

	// Named states with clips; the playing state's time advances each frame and its clip's events are sent
	public class Animation : Behaviour
	{
		public WrapMode wrapMode;
		public AnimationClip clip;
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		AnimationState playing;

		internal override Component Clone()
		{
			Animation copy = (Animation)MemberwiseClone();
			copy.states = states.ToDictionary(p => p.Key, p => new AnimationState { name = p.Key, clip = p.Value.clip });
			copy.playing = null;
			return copy;
		}
		public void AddClip(AnimationClip clip, string name)
		{
			states[name] = new AnimationState { name = name, clip = clip };
			if (this.clip == null)
				this.clip = clip;
		}
		public AnimationState this[string name]
		{
			get
			{
				AnimationState s;
				return states.TryGetValue(name, out s) ? s : null;
			}
		}
		public bool IsPlaying(string name) { return playing != null && playing.name == name; }
		public bool Play() { return clip != null && Play(clip.name); }
		public bool Play(string name)
		{
			if (!states.ContainsKey(name))
				return false;
			playing = states[name];
			playing.time = 0;
			return true;
		}
		public void Stop() { playing = null; }

		internal void Step(float dt)
		{
			AnimationState s = playing;
			if (s == null || !enabled)
				return;
			float before = s.time;
			s.time += dt;
			foreach (AnimationEvent e in s.clip.events.ToList())
				if (e.time > before && e.time <= s.time + 0.0001f)
					gameObject.SendMessage(e.functionName);
			if (s.time >= s.length && playing == s)
			{
				// Only Loop wraps here, and PingPong and ClampForever stop the state just as Once
				// does. In Unity, PingPong plays back and forth, and ClampForever keeps holding
				// the last frame.
				if (wrapMode == WrapMode.Loop)
					s.time -= s.length;
				else
					playing = null;
			}
		}
	}

	// One thing drawn by OnGUI in the last frame
	public sealed class GUIRecord
	{
		public string kind;
		public string text;
		public string style;
		public Rect position;
		public float rotation;
		public float alpha;

		public override string ToString()
		{
			CultureInfo c = CultureInfo.InvariantCulture;
			string s = kind + " \"" + text + "\"" + (style == null ? "" : " " + style) + " at " +
				string.Format(c, "({0:0},{1:0}) {2:0}x{3:0}", position.x, position.y, position.width, position.height);
			if (rotation != 0)
				s += " rotated " + rotation.ToString("0", c);
			if (alpha < 1)
				s += " alpha " + alpha.ToString("0.00", c);
			return s;
		}
	}

	public static class GUI
	{
		public static GUISkin skin;
		public static Color color = Color.white;
		public static int depth;
		public static List<GUIRecord> Drawn = new List<GUIRecord>();
		static string click;
		internal static float rotation;

		// Host side: in the next frame, the first Button or Toggle drawn with this text (or style, for an empty text) is pressed
		public static void Click(string text) { click = text; }
		internal static void Clear()
		{
			click = null;
			Drawn = new List<GUIRecord>();
		}
		internal static void BeginFrame()
		{
			Drawn = new List<GUIRecord>();
			Event.current = new Event { type = EventType.Repaint };
			Camera.current = Camera.Showing();
		}
		// As at the start of each OnGUI call
		internal static void ResetState()
		{
			color = Color.white;
			depth = 0;
			rotation = 0;
		}

		static void Record(string kind, Rect r, string text, string style)
		{
			Drawn.Add(new GUIRecord { kind = kind, text = text, style = style, position = r, rotation = rotation, alpha = color.a });
		}
		static bool Clicked(string text, string style)
		{
			if (click == null || (click != text && !(text == "" && click == style)))
				return false;
			click = null;
			return true;
		}
		public static void Label(Rect r, string text) { Record("label", r, text, null); }
		public static void Label(Rect r, string text, string style) { Record("label", r, text, style); }
		public static void Label(Rect r, Texture image) { Record("image", r, image ? image.name : "", null); }
		public static void DrawTexture(Rect r, Texture image) { Record("texture", r, image ? image.name : "", null); }
		public static bool Button(Rect r, string text) { return Button(r, text, "button"); }
		public static bool Button(Rect r, string text, string style)
		{
			Record("button", r, text, style);
			return Clicked(text, style);
		}
		public static bool Toggle(Rect r, bool value, string text, string style)
		{
			Record("toggle " + (value ? "on" : "off"), r, text, style);
			return Clicked(text, style) ? !value : value;
		}
	}

	// The GUI event that OnGUI is called for: the stand-in calls it once a frame, to repaint
	public class Event
	{
		public static Event current;
		public EventType type;
	}
	public enum EventType { Repaint, Layout }

	public static class GUIUtility
	{
		/// <summary>
		/// Only the angle is added, to a running total that each GUIRecord stores, and the pivot is
		/// ignored. Unity instead rotates the GUI matrix around the pivot.
		/// </summary>
		public static void RotateAroundPivot(float angle, Vector2 pivot) { GUI.rotation += angle; }
		/// <summary>
		/// This does nothing here, whereas Unity scales the GUI matrix around the pivot.
		/// </summary>
		public static void ScaleAroundPivot(Vector2 scale, Vector2 pivot) { }
	}
}

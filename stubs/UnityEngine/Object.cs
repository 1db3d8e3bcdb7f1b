// Plain stand-in for Unity's object model (Object, GameObject, Component, Behaviour, MonoBehaviour,
// Transform), written from the game's calls: not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
		internal bool destroyed;
		internal long serial = ++lastSerial;
		internal static long lastSerial;

		public static implicit operator bool(Object o)
		{
			return !ReferenceEquals(o, null) && !o.destroyed;
		}
		public static bool operator ==(Object a, Object b)
		{
			if (ReferenceEquals(a, null) || ReferenceEquals(b, null))
				return !a && !b;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return serial.GetHashCode(); }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		// Clones a GameObject with its children (or a component's whole GameObject, returning the copied component)
		public static Object Instantiate(Object original)
		{
			GameObject source = original is Component ? ((Component)original).gameObject : (GameObject)original;
			Dictionary<object, object> map = new Dictionary<object, object>();
			GameObject copy = source.CloneTree(null, map);
			foreach (KeyValuePair<object, object> pair in map)
			{
				if (pair.Value is MonoBehaviour)
					((Component)pair.Value).CopyFields((Component)pair.Key, map);
			}
			copy.name = source.name + "(Clone)";
			copy.transform.position = source.transform.position;
			copy.transform.rotation = source.transform.rotation;
			foreach (GameObject go in copy.Tree())
				Engine.Add(go);
			foreach (GameObject go in copy.Tree())
				foreach (Component c in go.components.ToList())
					Engine.Wake(c);
			return (Object)map[original];
		}
		/// <summary>
		/// The object counts as destroyed at once, so tests on it fail within the same frame, while
		/// Unity delays destruction until after the current Update loop.
		/// </summary>
		public static void Destroy(Object o)
		{
			if (!o)
				return;
			if (o is GameObject)
			{
				GameObject go = (GameObject)o;
				if (go.transform.parent)
					go.transform.parent.children.Remove(go.transform);
				foreach (GameObject g in go.Tree().ToList())
				{
					g.destroyed = true;
					foreach (Component c in g.components)
						c.destroyed = true;
				}
			}
			else if (o is Component)
			{
				Component c = (Component)o;
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
			else
				o.destroyed = true;
		}
		public static void DestroyImmediate(Object o) { Destroy(o); }
		public static void DestroyObject(Object o) { Destroy(o); }
		public static void DontDestroyOnLoad(Object o)
		{
			GameObject go = o is Component ? ((Component)o).gameObject : (GameObject)o;
			go.transform.root.gameObject.keep = true;
		}
		public static Object FindObjectOfType(Type type)
		{
			return FindObjectsOfType(type).FirstOrDefault();
		}
		/// <summary>
		/// Inactive objects are included here, newest first, while Unity leaves out objects that
		/// are not active.
		/// </summary>
		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject go in Engine.Newest())
			{
				if (type.IsInstanceOfType(go))
					found.Add(go);
				found.AddRange(go.components.Where(c => type.IsInstanceOfType(c)));
			}
			return found.ToArray();
		}
	}

	public enum PrimitiveType { Sphere, Capsule, Cylinder, Cube, Plane }

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		public bool active = true;
		internal bool keep;
		internal List<Component> components = new List<Component>();
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Engine.Add(this);
		}
		GameObject(bool bare) { }

		public GameObject gameObject { get { return this; } }
		public Rigidbody rigidbody { get { return (Rigidbody)GetComponent(typeof(Rigidbody)); } }
		public Animation animation { get { return (Animation)GetComponent(typeof(Animation)); } }
		public Renderer renderer { get { return (Renderer)GetComponent(typeof(Renderer)); } }
		public Collider collider { get { return (Collider)GetComponent(typeof(Collider)); } }
		public AudioSource audio { get { return (AudioSource)GetComponent(typeof(AudioSource)); } }
		public Camera camera { get { return (Camera)GetComponent(typeof(Camera)); } }
		public GUIText guiText { get { return (GUIText)GetComponent(typeof(GUIText)); } }

		// Active in the scene: this object and its parents are active
		internal bool activeInScene
		{
			get { return active && !destroyed && (!transform.parent || transform.parent.gameObject.activeInScene); }
		}

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			c.OnAdded();
			Engine.Wake(c);
			return c;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component GetComponent(Type type)
		{
			return components.FirstOrDefault(c => type.IsInstanceOfType(c));
		}
		public Component GetComponent(string type)
		{
			return components.FirstOrDefault(c => c.GetType().Name == type);
		}
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component GetComponentInChildren(Type type)
		{
			return GetComponentsInChildren(type).FirstOrDefault();
		}
		public Component[] GetComponentsInChildren(Type type)
		{
			return Tree().Where(g => g.active).SelectMany(g => g.components).Where(c => type.IsInstanceOfType(c)).ToArray();
		}
		public void SendMessage(string method) { SendMessage(method, null); }
		/// <summary>
		/// A message that no behaviour handles is ignored quietly here, while Unity by default logs
		/// an error that it has no receiver.
		/// </summary>
		public void SendMessage(string method, object value)
		{
			foreach (Component c in components.ToList())
				if (c is MonoBehaviour)
					Engine.Call(c, method, value == null ? new object[0] : new object[] { value });
		}

		public static GameObject Find(string name)
		{
			return Engine.Newest().FirstOrDefault(g => g.name == name && g.activeInScene);
		}
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.Newest().Where(g => g.tag == tag && g.activeInScene).ToArray();
		}
		/// <summary>
		/// Every primitive gets a BoxCollider and an empty Material, whatever its type, while Unity
		/// picks a collider matching the shape and adds its mesh.
		/// </summary>
		public static GameObject CreatePrimitive(PrimitiveType type)
		{
			GameObject go = new GameObject(type.ToString());
			go.AddComponent<BoxCollider>();
			go.AddComponent<MeshRenderer>().material = new Material();
			return go;
		}

		// This object and all below it, parents first
		internal IEnumerable<GameObject> Tree()
		{
			yield return this;
			foreach (Transform child in transform.children.ToList())
				foreach (GameObject g in child.gameObject.Tree())
					yield return g;
		}

		internal GameObject CloneTree(Transform parent, Dictionary<object, object> map)
		{
			GameObject copy = new GameObject(true);
			copy.name = name;
			copy.tag = tag;
			copy.layer = layer;
			copy.active = active;
			map[this] = copy;
			foreach (Component c in components)
			{
				Component cc = c.Clone();
				cc.serial = ++lastSerial;	// a new object: trigger contacts are keyed by serial
				cc.gameObject = copy;
				cc.destroyed = false;
				copy.components.Add(cc);
				map[c] = cc;
			}
			copy.transform = (Transform)map[transform];
			copy.transform.parentTransform = null;
			copy.transform.children = new List<Transform>();
			if (parent)
			{
				copy.transform.parentTransform = parent;
				parent.children.Add(copy.transform);
			}
			foreach (Transform child in transform.children)
				child.gameObject.CloneTree(copy.transform, map);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Animation animation { get { return gameObject.animation; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Collider collider { get { return gameObject.collider; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Camera camera { get { return gameObject.camera; } }
		public GUIText guiText { get { return gameObject.guiText; } }

		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public Component GetComponent(string type) { return gameObject.GetComponent(type); }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public Component GetComponentInChildren(Type type) { return gameObject.GetComponentInChildren(type); }
		public Component[] GetComponentsInChildren(Type type) { return gameObject.GetComponentsInChildren(type); }
		public void SendMessage(string method) { gameObject.SendMessage(method); }
		public void SendMessage(string method, object value) { gameObject.SendMessage(method, value); }

		internal virtual void OnAdded() { }
		internal virtual Component Clone() { return (Component)MemberwiseClone(); }

		// Copies the public fields, pointing references inside the copied hierarchy at the copies
		internal void CopyFields(Component from, Dictionary<object, object> map)
		{
			for (Type t = from.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
				{
					object value = f.GetValue(from);
					if (value is Object[])
					{
						System.Array array = (System.Array)((System.Array)value).Clone();
						for (int i = 0; i < array.Length; i++)
							if (array.GetValue(i) != null && map.ContainsKey(array.GetValue(i)))
								array.SetValue(map[array.GetValue(i)], i);
						value = array;
					}
					else if (value != null && map.ContainsKey(value))
						value = map[value];
					f.SetValue(this, value);
				}
			}
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;
		internal List<KeyValuePair<float, string>> invokes = new List<KeyValuePair<float, string>>();

		/// <summary>
		/// The clone is a new instance with only enabled copied, and CopyFields then sets its
		/// public fields, so private fields keep their initial values, whereas Unity's Instantiate
		/// also copies private fields marked SerializeField.
		/// </summary>
		internal override Component Clone()
		{
			MonoBehaviour copy = (MonoBehaviour)Activator.CreateInstance(GetType(), true);
			copy.enabled = enabled;
			return copy;
		}

		public void Invoke(string method, float time)
		{
			invokes.Add(new KeyValuePair<float, string>(Time.time + time, method));
		}
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Engine.StartCoroutine(this, routine);
		}
		public static void print(object message)
		{
			Debug.Log(message);
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal object waiting;
		internal float wakeTime;
	}

	public sealed class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		internal Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		internal override Component Clone()
		{
			return (Transform)MemberwiseClone();
		}

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				if (parentTransform)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value)
					value.children.Add(this);
				position = p;
				rotation = r;
			}
		}
		public Transform root { get { return parentTransform ? parentTransform.root : this; } }

		internal Vector3 lossyScale
		{
			get { return parentTransform ? Vector3.Scale(parentTransform.lossyScale, localScale) : localScale; }
		}
		public Vector3 position
		{
			get { return parentTransform ? parentTransform.TransformPoint(localPosition) : localPosition; }
			set { localPosition = parentTransform ? parentTransform.InverseTransformPoint(value) : value; }
		}
		public Quaternion rotation
		{
			get { return parentTransform ? parentTransform.rotation * localRotation : localRotation; }
			set { localRotation = parentTransform ? Quaternion.Inverse(parentTransform.rotation) * value : value; }
		}
		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 right { get { return rotation * Vector3.right; } }

		public Vector3 TransformPoint(Vector3 p)
		{
			return position + rotation * Vector3.Scale(lossyScale, p);
		}
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 s = lossyScale;
			Vector3 local = Quaternion.Inverse(rotation) * (p - position);
			return new Vector3(local.x / s.x, local.y / s.y, local.z / s.z);
		}
		public void Translate(float x, float y, float z)
		{
			position = position + rotation * new Vector3(x, y, z);
		}
		public void Rotate(float x, float y, float z)
		{
			localRotation = localRotation * Quaternion.Euler(x, y, z);
		}
		public void LookAt(Vector3 target)
		{
			if (target != position)
				rotation = Quaternion.LookRotation(target - position, Vector3.up);
		}
		public void LookAt(Transform target) { LookAt(target.position); }
		public void DetachChildren()
		{
			foreach (Transform child in children.ToList())
				child.parent = null;
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		/// <summary>
		/// The type is ignored here, while in Unity adding the behaviour also adds the named
		/// component if it is missing.
		/// </summary>
		public RequireComponent(Type type) { }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class ExecuteInEditMode : Attribute { }
}

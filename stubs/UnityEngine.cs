// Stand-in for the Unity 4.x engine (UnityEngine): a plain replacement that lets the game's scripts run
// outside Unity. It keeps GameObjects with components and a transform tree, sends the lifecycle messages
// (Awake, OnEnable, Start, FixedUpdate, Update, OnGUI) from a frame loop that the host drives (Engine),
// runs coroutines on a game clock, loads the scenes that the host builds in code, and keeps PlayerPrefs in
// a file. No rendering, physics or audio output: the host reads the objects' state instead.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName = "";

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static Object Instantiate(Object original)
		{
			if (original is Component)
				return ((Component)original).gameObject.Clone(null).GetComponent(original.GetType());
			return ((GameObject)original).Clone(null);
		}

		public static void Destroy(Object obj) { Destroy(obj, 0f); }

		/// <summary>Takes effect at the end of the frame in which t seconds of game time have passed.</summary>
		public static void Destroy(Object obj, float t)
		{
			if ((object)obj != null)
				Engine.destroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}

		/// <summary>The scripts of a type on every active object.</summary>
		public static T[] FindObjectsOfType<T>() where T : Component
		{
			return Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToArray();
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target is Component ? ((Component)target).gameObject : (GameObject)target;
			go.keepOnLoad = true;
		}

		// A destroyed object compares equal to null, as in Unity.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed;
			bool bNull = (object)b == null || b.destroyed;
			if (aNull || bNull)
				return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }
	}

	public class Component : Object
	{
		internal GameObject owner;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }
		public T GetComponent<T>() where T : Component { return owner.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		internal bool awoken, started;
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine(this, routine);
			if (Engine.Step(c))
				Engine.coroutines.Add(c);
			return c;
		}

		/// <summary>Starts this script's method of that name with one argument, as a coroutine that
		/// StopCoroutine(methodName) can stop.</summary>
		public Coroutine StartCoroutine(string methodName, object value)
		{
			MethodInfo m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			Coroutine c = StartCoroutine((IEnumerator)m.Invoke(this, new object[] { value }));
			c.methodName = methodName;
			return c;
		}

		/// <summary>Stops this script's coroutines that were started by that name; as in Unity, one
		/// started with an IEnumerator is not stopped.</summary>
		public void StopCoroutine(string methodName) { Engine.coroutines.RemoveAll(c => c.owner == this && c.methodName == methodName); }

		public static void print(object message) { Debug.Log(message); }
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal float wakeAt;
		internal string methodName;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			this.routine = routine;
		}
	}

	public sealed class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool active = true, keepOnLoad, live;
		Transform trans;

		public string tag = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			trans = new Transform();
			trans.owner = this;
			components.Add(trans);
			live = true;
			Engine.objects.Add(this);
		}

		public Transform transform { get { return trans; } }
		public GameObject gameObject { get { return this; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public bool activeInHierarchy
		{
			get { return active && !destroyed && (trans.parent == null || trans.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			active = value;
			if (!was && activeInHierarchy)
				Engine.Wake(this);
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		internal Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c) && !c.destroyed)
					return c;
			return null;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.owner = this;
			components.Add(c);
			if (c is Behaviour && live && !Engine.loading && activeInHierarchy)
				Engine.Enable(c as Behaviour);
			return c;
		}

		public static GameObject Find(string name)
		{
			return Engine.objects.Find(o => o.name == name && o.activeInHierarchy);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.objects.FindAll(o => o.tag == tag && o.activeInHierarchy).ToArray();
		}

		/// <summary>Calls the named method on every script of this object, with the value when the method
		/// takes one argument; how NGUI and physics deliver OnPress, OnTriggerEnter and button messages.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component c in components.ToArray())
			{
				MethodInfo m = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (m != null && c is MonoBehaviour)
					m.Invoke(c, m.GetParameters().Length == 1 ? new object[] { value } : null);
			}
		}

		/// <summary>A copy of this object, its components (fields copied) and its children.</summary>
		internal GameObject Clone(Transform parent)
		{
			GameObject copy = new GameObject(name);
			copy.tag = tag;
			copy.active = active;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localScale = transform.localScale;
			if (parent != null)
				copy.transform.AttachTo(parent);
			foreach (Component c in components)
			{
				if (c is Transform)
					continue;
				Component cc = (Component)Activator.CreateInstance(c.GetType());
				for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						f.SetValue(cc, f.GetValue(c));
				cc.owner = copy;
				if (cc is Behaviour)
					((Behaviour)cc).awoken = ((Behaviour)cc).started = false;
				copy.components.Add(cc);
			}
			foreach (Transform child in transform)
				child.gameObject.Clone(copy.transform);
			if (parent == null && !Engine.loading && copy.activeInHierarchy)
				Engine.Wake(copy);
			return copy;
		}
	}

	public class Transform : Component, IEnumerable
	{
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				// Keeps the world position and scale, as Unity does.
				Vector3 p = position, s = lossyScale;
				AttachTo(value);
				localScale = Divide(s, value == null ? new Vector3(1, 1, 1) : value.lossyScale);
				position = p;
			}
		}

		internal void AttachTo(Transform p)
		{
			if (parentTransform != null)
				parentTransform.children.Remove(this);
			parentTransform = p;
			if (p != null)
				p.children.Add(this);
		}

		Vector3 lossyScale
		{
			get { return parentTransform == null ? localScale : Multiply(parentTransform.lossyScale, localScale); }
		}

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + Multiply(parentTransform.lossyScale, localPosition); }
			set { localPosition = parentTransform == null ? value : Divide(value - parentTransform.position, parentTransform.lossyScale); }
		}

		public Transform GetChild(int index) { return children[index]; }
		public Transform Find(string n) { return children.Find(c => c.name == n); }
		public Transform FindChild(string n) { return Find(n); }
		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

		static Vector3 Multiply(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }

		static Vector3 Divide(Vector3 a, Vector3 b)
		{
			return new Vector3(b.x == 0 ? 0 : a.x / b.x, b.y == 0 ? 0 : a.y / b.y, b.z == 0 ? 0 : a.z / b.z);
		}
	}

	public class Collider : Component { }

	public class Animator : Behaviour
	{
		/// <summary>The state last played, for the host to show.</summary>
		public string state = "";
		public void Play(string stateName) { state = stateName; }
	}

	public class AudioClip : Object { }

	public class TextAsset : Object
	{
		public string text;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool mute, isPlaying;
		public void Play() { isPlaying = true; }
		public void Pause() { isPlaying = false; }
	}

	public class Texture : Object { }

	/// <summary>A blank image.</summary>
	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static bool operator ==(Vector3 a, Vector3 b) { return a.x == b.x && a.y == b.y && a.z == b.z; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color red { get { return new Color(1, 0, 0, 1); } }
		public static Color white { get { return new Color(1, 1, 1, 1); } }
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public enum RuntimePlatform { OSXEditor = 0, WindowsEditor = 7, LinuxPlayer = 13 }

	public enum KeyCode { Escape = 27, K = 107, P = 112, S = 115 }

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Mathf
	{
		public static float Floor(float f) { return (float)Math.Floor(f); }
		public static int Abs(int value) { return Math.Abs(value); }
		public static int Max(int a, int b) { return Math.Max(a, b); }
		public static int Min(int a, int b) { return Math.Min(a, b); }
	}

	public static class Random
	{
		static System.Random generator = new System.Random();

		public static int seed { set { generator = new System.Random(value); } }

		/// <summary>min inclusive, max exclusive; min when the range is empty.</summary>
		public static int Range(int min, int max) { return max <= min ? min : generator.Next(min, max); }
	}

	public static class Time
	{
		internal static int frame;
		public static float deltaTime { get { return Engine.frameTime; } }
		public static float time { get { return frame * Engine.frameTime; } }
	}

	public static class Screen
	{
		public static int width = 960, height = 640;
		public static float dpi = 160;
	}

	public static class Input
	{
		internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		internal static bool mouse;

		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouse; }
	}

	public static class Application
	{
		internal static string pendingLevel;

		public static string loadedLevelName { get; internal set; }
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		/// <summary>The folder that holds Resources/: next to the build output unless the host points it
		/// elsewhere.</summary>
		public static string dataPath = AppContext.BaseDirectory.TrimEnd('/', '\\');

		public static void LoadLevel(string name) { pendingLevel = name; }
		public static void LoadLevelAsync(string levelName) { pendingLevel = levelName; }
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, JsonElement> values;
		static string file;

		/// <summary>The file the values live in; reread when it changes.</summary>
		public static string path = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.json");

		static Dictionary<string, JsonElement> Values
		{
			get
			{
				if (values == null || file != path)
				{
					file = path;
					values = File.Exists(path) ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(path)) : new Dictionary<string, JsonElement>();
				}
				return values;
			}
		}

		public static int GetInt(string key) { return GetInt(key, 0); }

		public static int GetInt(string key, int defaultValue)
		{
			JsonElement v;
			return Values.TryGetValue(key, out v) && v.ValueKind == JsonValueKind.Number ? v.GetInt32() : defaultValue;
		}

		public static string GetString(string key, string defaultValue)
		{
			JsonElement v;
			return Values.TryGetValue(key, out v) && v.ValueKind == JsonValueKind.String ? v.GetString() : defaultValue;
		}

		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value); }

		static void Set(string key, object value)
		{
			Values[key] = JsonSerializer.SerializeToElement(value);
			Save();
		}

		public static void Save() { File.WriteAllText(path, JsonSerializer.Serialize(Values)); }
	}

	public static class Resources
	{
		internal static Dictionary<string, Object> prefabs = new Dictionary<string, Object>();

		/// <summary>A prefab the host registered, or the file under Resources/ with any extension: an image
		/// gives a blank texture, a sound a silent clip, text a TextAsset.</summary>
		public static Object Load(string path)
		{
			Object prefab;
			if (prefabs.TryGetValue(path, out prefab))
				return prefab;
			string dir = Path.GetDirectoryName(Path.Combine(Application.dataPath, "Resources", path));
			if (!Directory.Exists(dir))
				return null;
			string file = Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault();
			return file == null ? null : LoadFile(file);
		}

		public static T Load<T>(string path) where T : Object { return Load(path) as T; }

		public static T[] LoadAll<T>(string path) where T : Object
		{
			string dir = Path.Combine(Application.dataPath, "Resources", path);
			if (!Directory.Exists(dir))
				return new T[0];
			return Directory.GetFiles(dir).OrderBy(f => f).Select(LoadFile).OfType<T>().ToArray();
		}

		static Object LoadFile(string file)
		{
			Object o;
			switch (Path.GetExtension(file))
			{
				case ".png":
					o = new Texture2D(1, 1);
					break;
				case ".wav":
					o = new AudioClip();
					break;
				default:
					o = new TextAsset { text = File.ReadAllText(file) };
					break;
			}
			o.name = Path.GetFileNameWithoutExtension(file);
			return o;
		}
	}

	/// <summary>The host's side of the stand-in: scenes, prefabs, input and the frame loop.</summary>
	public static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
		internal static bool loading = true;
		internal static float frameTime = 0.02f;
		static Dictionary<KeyValuePair<Type, string>, MethodInfo> methods = new Dictionary<KeyValuePair<Type, string>, MethodInfo>();

		/// <summary>Scene builders by name; Application.LoadLevel runs one.</summary>
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();

		/// <summary>Takes a template out of the scene and lets Resources.Load(path) return it.</summary>
		public static void Prefab(string path, GameObject template)
		{
			RemoveLive(template);
			Resources.prefabs[path] = template;
		}

		static void RemoveLive(GameObject go)
		{
			go.live = false;
			objects.Remove(go);
			foreach (Transform child in go.transform)
				RemoveLive(child.gameObject);
		}

		/// <summary>Unloads every object not kept with DontDestroyOnLoad, builds the scene, then sends Awake
		/// and OnEnable to its active scripts in the order they were built.</summary>
		public static void Load(string scene)
		{
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent == null && !go.keepOnLoad)
					DestroyNow(go);
			Application.loadedLevelName = scene;
			List<GameObject> before = new List<GameObject>(objects);
			loading = true;
			scenes[scene]();
			loading = false;
			foreach (GameObject go in objects.ToArray())
				if (!before.Contains(go) && go.transform.parent == null && go.activeInHierarchy)
					Wake(go);
		}

		internal static void Wake(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
				if (c is Behaviour && go.activeInHierarchy)
					Enable((Behaviour)c);
			foreach (Transform child in go.transform)
				if (child.gameObject.activeInHierarchy)
					Wake(child.gameObject);
		}

		/// <summary>Awake the first time, then OnEnable.</summary>
		internal static void Enable(Behaviour b)
		{
			if (!b.awoken)
			{
				b.awoken = true;
				Send(b, "Awake");
			}
			Send(b, "OnEnable");
		}

		static MethodInfo Method(Component c, string message)
		{
			KeyValuePair<Type, string> key = new KeyValuePair<Type, string>(c.GetType(), message);
			MethodInfo m;
			if (!methods.TryGetValue(key, out m))
				methods[key] = m = c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			return m;
		}

		static void Send(Component c, string message)
		{
			MethodInfo m = Method(c, message);
			if (m != null)
				m.Invoke(c, null);
		}

		static IEnumerable<Behaviour> Running()
		{
			foreach (GameObject go in objects.ToArray())
				if (go.activeInHierarchy)
					foreach (Component c in go.components.ToArray())
						if (c is Behaviour && ((Behaviour)c).awoken && !c.destroyed)
							yield return (Behaviour)c;
		}

		/// <summary>Runs a coroutine to its next yield; false once it has finished.</summary>
		internal static bool Step(Coroutine c)
		{
			if (!c.routine.MoveNext())
				return false;
			WaitForSeconds wait = c.routine.Current as WaitForSeconds;
			c.wakeAt = Time.time + (wait == null ? frameTime : wait.seconds);
			return true;
		}

		/// <summary>One frame: Start, FixedUpdate, Update, coroutines, OnGUI, destruction, then a scene load
		/// if one was asked for. Keys and clicks given to this frame are let go at its end.</summary>
		public static void Frame()
		{
			Time.frame++;
			foreach (Behaviour b in Running())
				if (!b.started)
				{
					b.started = true;
					Send(b, "Start");
				}
			foreach (Behaviour b in Running())
				Send(b, "FixedUpdate");
			foreach (Behaviour b in Running())
				Send(b, "Update");
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.owner == null || !c.owner.gameObject.activeInHierarchy)
					coroutines.Remove(c);
				else if (coroutines.Contains(c) && c.wakeAt <= Time.time + 0.0001f && !Step(c))
					coroutines.Remove(c);
			}
			GUI.Run(Running().Where(b => Method(b, "OnGUI") != null).ToList(), b => Send(b, "OnGUI"));
			foreach (KeyValuePair<Object, float> d in destroyQueue.ToArray())
				if (d.Value <= Time.time + 0.0001f)
				{
					destroyQueue.Remove(d);
					if (d.Key is GameObject)
						DestroyNow((GameObject)d.Key);
					else
					{
						d.Key.destroyed = true;
						((Component)d.Key).gameObject.components.Remove((Component)d.Key);
					}
				}
			Input.keys.Clear();
			Input.mouse = false;
			if (Application.pendingLevel != null)
			{
				string level = Application.pendingLevel;
				Application.pendingLevel = null;
				Load(level);
			}
		}

		public static void RunSeconds(float seconds)
		{
			for (int i = 0; i < Math.Round(seconds / frameTime); i++)
				Frame();
		}

		static void DestroyNow(GameObject go)
		{
			foreach (Transform child in go.transform)
				DestroyNow(child.gameObject);
			go.transform.AttachTo(null);
			go.destroyed = true;
			foreach (Component c in go.components)
				c.destroyed = true;
			objects.Remove(go);
		}

		/// <summary>Holds a key down, or the left mouse button, for the next frame.</summary>
		public static void PressKey(KeyCode key) { Input.keys.Add(key); }
		public static void Click() { Input.mouse = true; }
	}
}

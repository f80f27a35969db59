// Stand-in for the Unity engine (version 4 API): objects, components, the message loop, levels,
// input and PlayerPrefs, as far as the game's scripts call them. Not Unity's code: a plain
// replacement written from the scripts' calls so that they run under dotnet. The host program
// drives it through Engine (scenes, frames, key presses).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName = "";

		public virtual string name { get { return objectName; } set { objectName = value; } }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

		public static implicit operator bool(Object o) { return !IsNull(o); }

		public static bool operator ==(Object a, Object b)
		{
			if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public override bool Equals(object o) { return ReferenceEquals(this, o); }

		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

		/// <summary>
		/// Destroy takes effect at once here, so the object tests as null straight away and neither
		/// OnDisable nor OnDestroy is sent. Unity waits until the end of the frame and sends both.
		/// </summary>
		public static void Destroy(Object o)
		{
			if (IsNull(o)) return;
			GameObject go = o as GameObject;
			if (go != null) Engine.DestroyObject(go);
			else if (o is Component) ((Component)o).gameObject.components.Remove((Component)o);
			o.destroyed = true;
		}

		public static void DontDestroyOnLoad(Object o)
		{
			GameObject go = o as GameObject ?? (o as Component).gameObject;
			go.transform.root.gameObject.keep = true;
		}

		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject go in Engine.objects.ToArray())
				if (go.activeInHierarchy)
				{
					Component c = go.GetComponent(type);
					if (c) return c;
				}
			return null;
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return FindObjectOfType(typeof(T)) as T;
		}

		public override string ToString() { return name; }
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool keep;
		bool active = true;
		public int layer;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			components.Add(new Transform { gameObject = this });
			Engine.objects.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy
		{
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public void SetActive(bool value)
		{
			if (active == value) return;
			if (value)
			{
				active = true;
				if (activeInHierarchy) Engine.Activate(this);
			}
			else
			{
				if (activeInHierarchy) Engine.Deactivate(this);
				active = false;
			}
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (!GetComponent(r.m_Type0)) AddComponent(r.m_Type0);
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			Engine.SetSerializedDefaults(c);
			components.Add(c);
			if (activeInHierarchy && !Engine.loading) Engine.Wake(c);
			return c;
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c)) return c;
			return null;
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

		public Component GetComponent(string type)
		{
			foreach (Component c in components)
				if (c.GetType().Name == type) return c;
			return null;
		}

		public Component[] GetComponentsInChildren(Type type, bool includeInactive = false)
		{
			List<Component> found = new List<Component>();
			Collect(this, type, includeInactive, found);
			return found.ToArray();
		}

		static void Collect(GameObject go, Type type, bool includeInactive, List<Component> found)
		{
			if (!includeInactive && !go.activeInHierarchy) return;
			foreach (Component c in go.components)
				if (type.IsInstanceOfType(c)) found.Add(c);
			foreach (Transform child in go.transform.children.ToArray())
				Collect(child.gameObject, type, includeInactive, found);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			return GetComponentsInChildren(typeof(T), includeInactive).Cast<T>().ToArray();
		}

		public T GetComponentInChildren<T>()
		{
			return GetComponentsInChildren<T>().FirstOrDefault();
		}

		/// <summary>
		/// If no script on the object has a method of that name, nothing happens here. Unity's
		/// default SendMessage logs an error that the message has no receiver.
		/// </summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component c in components.ToArray())
				Engine.Call(c, methodName, value);
		}

		/// <summary>
		/// The whole name must match here. Unity's Find also accepts a path with slashes and
		/// follows it through the hierarchy.
		/// </summary>
		public static GameObject Find(string name)
		{
			return Engine.objects.FirstOrDefault(go => go.name == name && go.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		internal bool awoken, started;

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public Component GetComponent(string type) { return gameObject.GetComponent(type); }
		public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return gameObject.GetComponentsInChildren<T>(includeInactive); }
		public Component[] GetComponentsInChildren(Type type, bool includeInactive = false) { return gameObject.GetComponentsInChildren(type, includeInactive); }
		public void SendMessage(string methodName, object value = null) { gameObject.SendMessage(methodName, value); }
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled == value) return;
				isEnabled = value;
				if (awoken && gameObject.activeInHierarchy) Engine.Call(this, value ? "OnEnable" : "OnDisable", null);
			}
		}
	}

	public class MonoBehaviour : Behaviour { }

	/// <summary>The host's side of the engine: scenes, frames and input.</summary>
	public static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static bool loading;
		internal static string[] levelNames = new string[0];
		static Action[] builders = new Action[0];
		static int pendingLevel = -1;
		static readonly List<Action> inputEvents = new List<Action>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		/// <summary>Registers the build's scenes: names[i] is built by builders[i].</summary>
		public static void SetLevels(string[] names, Action[] sceneBuilders)
		{
			levelNames = names;
			builders = sceneBuilders;
		}

		/// <summary>Empties the scene, the engine's state and reloads PlayerPrefs from its file.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray()) DestroyObject(go);
			pendingLevel = -1;
			inputEvents.Clear();
			touching.Clear();
			Time.Reset();
			Input.Clear();
			AudioListener.volume = 1f;
			AudioListener.pause = false;
			QualitySettings.SetQualityLevel(0);
			PlayerPrefs.Reload();
		}

		/// <summary>Loads a scene at once, as the start of the game does.</summary>
		public static void Load(string name)
		{
			LoadNow(Array.IndexOf(levelNames, name));
		}

		/// <summary>One frame: time, pending Starts, input events and the Starts they make pending,
		/// Updates, then the frame's keys are cleared and a requested level is loaded.</summary>
		public static void Frame(float deltaTime = 1f / 30f)
		{
			Time.Advance(deltaTime);
			StartPending();
			List<Action> events = new List<Action>(inputEvents);
			inputEvents.Clear();
			foreach (Action inputEvent in events) inputEvent();
			StartPending();
			Triggers();
			// Only Update is sent each frame. FixedUpdate, LateUpdate and OnGUI are never called,
			// unlike in Unity.
			foreach (Component c in Live())
				if (c.started && IsEnabled(c)) Call(c, "Update", null);
			Input.Clear();
			if (pendingLevel >= 0)
			{
				int level = pendingLevel;
				pendingLevel = -1;
				LoadNow(level);
			}
		}

		static void StartPending()
		{
			foreach (Component c in Live())
				if (!c.started && c.awoken && IsEnabled(c))
				{
					c.started = true;
					Call(c, "Start", null);
				}
		}

		public static void Frames(int count, float deltaTime = 1f / 30f)
		{
			for (int i = 0; i < count; i++) Frame(deltaTime);
		}

		/// <summary>An input event (a click, a slider moved): runs in the next frame, after its pending
		/// Starts and before its Updates, as NGUI's UICamera delivers it.</summary>
		public static void Deliver(Action inputEvent) { inputEvents.Add(inputEvent); }

		public static void PressKey(KeyCode key) { Input.keys.Add(key); }

		public static void PressButton(string button) { Input.buttons.Add(button); }

		/// <summary>Sends a message to every script of every active object (OnApplicationPause...).</summary>
		public static void Broadcast(string methodName, object value)
		{
			foreach (Component c in Live()) Call(c, methodName, value);
		}

		public static IEnumerable<GameObject> Objects { get { return objects.Where(go => go.activeInHierarchy); } }

		static IEnumerable<Component> Live()
		{
			foreach (GameObject go in objects.ToArray())
				foreach (Component c in go.components.ToArray())
					if (c is MonoBehaviour && !c.destroyed && go.activeInHierarchy) yield return c;
		}

		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		/// <summary>Plain physics: a trigger collider whose box overlaps another collider's box sends
		/// OnTriggerEnter, then OnTriggerStay each frame, then OnTriggerExit, to both objects.</summary>
		static void Triggers()
		{
			List<Collider> colliders = Objects.SelectMany(go => go.components.OfType<Collider>()).ToList();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			foreach (Collider t in colliders.Where(c => c.isTrigger))
				foreach (Collider o in colliders)
					if (o.gameObject != t.gameObject && Overlap(t, o)) now.Add((t, o));
			foreach ((Collider, Collider) p in now)
				Touch(p, touching.Contains(p) ? "OnTriggerStay" : "OnTriggerEnter");
			foreach ((Collider, Collider) p in touching)
				if (!now.Contains(p) && p.Item1 && p.Item2) Touch(p, "OnTriggerExit");
			touching = now;
		}

		static void Touch((Collider, Collider) p, string message)
		{
			p.Item1.gameObject.SendMessage(message, p.Item2);
			p.Item2.gameObject.SendMessage(message, p.Item1);
		}

		static bool Overlap(Collider a, Collider b)
		{
			Vector3 d = a.transform.position - b.transform.position;
			return Math.Abs(d.x) * 2 < a.size.x + b.size.x && Math.Abs(d.y) * 2 < a.size.y + b.size.y && Math.Abs(d.z) * 2 < a.size.z + b.size.z;
		}

		static bool IsEnabled(Component c) { return !c.destroyed && c.gameObject.activeInHierarchy && (!(c is Behaviour) || ((Behaviour)c).enabled); }

		internal static void RequestLevel(int index) { pendingLevel = index; }

		static void LoadNow(int index)
		{
			if (index < 0 || index >= builders.Length) { Debug.LogError("Level not in the build: " + index); return; }
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent == null && !go.keep) DestroyObject(go);
			Application.loadedLevel = index;
			loading = true;
			try { builders[index](); }
			finally { loading = false; }
			// After a scene is built, its new components get Awake and OnEnable here. No
			// OnLevelWasLoaded is sent, though Unity sends it after a level loads.
			foreach (GameObject go in objects.ToArray())
				foreach (Component c in go.components.ToArray())
					if (!c.awoken && go.activeInHierarchy && !c.destroyed) Wake(c);
		}

		internal static void DestroyObject(GameObject go)
		{
			foreach (Transform child in go.transform.children.ToArray()) DestroyObject(child.gameObject);
			if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
			foreach (Component c in go.components) c.destroyed = true;
			go.destroyed = true;
			objects.Remove(go);
		}

		internal static void Wake(Component c)
		{
			if (c.awoken) return;
			c.awoken = true;
			Call(c, "Awake", null);
			if (IsEnabled(c)) Call(c, "OnEnable", null);
		}

		internal static void Activate(GameObject go)
		{
			if (loading) return;
			foreach (Component c in go.components.ToArray())
			{
				if (!go.activeInHierarchy) return;
				if (!c.awoken) Wake(c);
				else if (IsEnabled(c)) Call(c, "OnEnable", null);
			}
			foreach (Transform child in go.transform.children.ToArray())
				if (child.gameObject.activeInHierarchy) Activate(child.gameObject);
		}

		internal static void Deactivate(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
				if (c.awoken && IsEnabled(c)) Call(c, "OnDisable", null);
			foreach (Transform child in go.transform.children.ToArray())
				if (child.gameObject.activeSelf) Deactivate(child.gameObject);
		}

		/// <summary>Calls a message method by name, private ones too, as Unity does: the one whose
		/// parameter takes the value, else one without. With no such method nothing happens; where
		/// only methods whose parameter doesn't take the value have the name, an error is logged. An
		/// exception is logged and the frame goes on.</summary>
		internal static void Call(Component c, string name, object value)
		{
			if (!(c is MonoBehaviour) || c.destroyed) return;
			string key = c.GetType().FullName + "." + name + (value == null ? "" : "(" + value.GetType().FullName + ")");
			MethodInfo m;
			bool named = false;
			if (!methods.TryGetValue(key, out m))
			{
				for (Type t = c.GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
				{
					MethodInfo[] found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.Where(x => x.Name == name && x.GetParameters().Length <= 1).ToArray();
					named |= found.Length > 0;
					m = found.Where(x => value == null || x.GetParameters().Length == 0 || x.GetParameters()[0].ParameterType.IsInstanceOfType(value))
						.OrderByDescending(x => x.GetParameters().Length).FirstOrDefault();
				}
				if (m != null || !named) methods[key] = m;
			}
			if (m == null)
			{
				if (named) Debug.LogError(c.GetType().Name + "." + name + " takes no " + value.GetType().Name);
				return;
			}
			try
			{
				m.Invoke(c, m.GetParameters().Length == 0 ? null : new object[] { value });
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(c.GetType().Name + "." + name + ": " + e.InnerException);
			}
		}

		internal static void SetSerializedDefaults(Component c)
		{
			if (!(c is MonoBehaviour)) return;
			foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				if (f.GetValue(c) != null) continue;
				if (f.FieldType == typeof(string)) f.SetValue(c, "");
				else if (f.FieldType.IsArray) f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
				else if (f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(f.FieldType));
			}
		}
	}

	public static class Time
	{
		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static float smoothDeltaTime { get; private set; }
		public static int frameCount { get; private set; }
		public static float timeScale = 1f;

		internal static void Advance(float dt)
		{
			deltaTime = dt * timeScale;
			// smoothDeltaTime is simply deltaTime here, while Unity smooths it over recent frames.
			smoothDeltaTime = deltaTime;
			time += deltaTime;
			frameCount++;
		}

		internal static void Reset()
		{
			time = deltaTime = smoothDeltaTime = 0f;
			timeScale = 1f;
		}
	}

	public static class Input
	{
		internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		internal static HashSet<string> buttons = new HashSet<string>();

		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
		public static bool GetButtonDown(string buttonName) { return buttons.Contains(buttonName); }
		public static bool anyKeyDown { get { return keys.Count + buttons.Count > 0; } }

		internal static void Clear() { keys.Clear(); buttons.Clear(); }
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }

		public static void LoadLevel(int index) { Engine.RequestLevel(index); }

		public static void LoadLevel(string name) { Engine.RequestLevel(Array.IndexOf(Engine.levelNames, name)); }

		/// <summary>A standalone build holds every listed scene at once.</summary>
		public static float GetStreamProgressForLevel(string levelName) { return CanStreamedLevelBeLoaded(levelName) ? 1f : 0f; }

		public static bool CanStreamedLevelBeLoaded(string levelName) { return Engine.levelNames.Contains(levelName); }

		/// <summary>
		/// This only prints the address; Unity opens it in the browser.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }
	}

	/// <summary>Kept in a text file (UNITY_PLAYERPREFS, or PlayerPrefs.txt in the working folder).</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;

		static string FilePath { get { return Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS") ?? "PlayerPrefs.txt"; } }

		static Dictionary<string, string> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, string>();
					if (File.Exists(FilePath))
						foreach (string line in File.ReadAllLines(FilePath))
						{
							int tab = line.IndexOf('\t');
							if (tab > 0) values[line.Substring(0, tab)] = line.Substring(tab + 1);
						}
				}
				return values;
			}
		}

		internal static void Reload() { values = null; }

		/// <summary>
		/// Every change is written to the file at once here. Unity keeps changes in memory and
		/// writes them on quit or on PlayerPrefs.Save.
		/// </summary>
		static void Set(string key, string value)
		{
			Values[key] = value;
			File.WriteAllLines(FilePath, Values.Select(kv => kv.Key + "\t" + kv.Value));
		}

		public static bool HasKey(string key) { return Values.ContainsKey(key); }

		public static int GetInt(string key, int defaultValue = 0)
		{
			string s;
			int v;
			return Values.TryGetValue(key, out s) && int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v : defaultValue;
		}

		public static float GetFloat(string key, float defaultValue = 0f)
		{
			string s;
			float v;
			return Values.TryGetValue(key, out s) && float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v : defaultValue;
		}

		public static void SetInt(string key, int value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }

		public static void SetFloat(string key, float value) { Set(key, value.ToString("R", CultureInfo.InvariantCulture)); }

		public static void DeleteAll()
		{
			Values.Clear();
			File.WriteAllText(FilePath, "");
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	public static class AudioListener
	{
		public static float volume = 1f;
		public static bool pause;
	}

	public static class QualitySettings
	{
		static int level;
		public static int GetQualityLevel() { return level; }
		public static void SetQualityLevel(int index) { level = index; }
	}

	public static class RenderSettings
	{
		public static Color ambientLight;
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public class RequireComponent : Attribute
	{
		public Type m_Type0;
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	/// <summary>
	/// These keys are numbered 0 to 4 here, unlike Unity's KeyCode, where Escape is 27 and Space is
	/// 32.
	/// </summary>
	public enum KeyCode { None, Escape, Return, Space, F7 }
	public enum RigidbodyConstraints { None = 0, FreezePositionY = 4 }
	public enum LightRenderMode { Auto, ForcePixel, ForceVertex }
}

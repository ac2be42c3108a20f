// Stand-in for the game engine's scripting API (namespaces UnityEngine, UnityEngine.UI,
// UnityEngine.SceneManagement): the members the scripts call, keeping the engine's rules that they
// rely on. The engine's own side (frames, loading, life cycle) is in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }
		internal virtual bool Alive { get { return !destroyed; } }

		static bool Dead(Object o) { return ReferenceEquals(o, null) || !o.Alive; }
		public static implicit operator bool(Object o) { return !Dead(o); }
		public static bool operator ==(Object a, Object b) { return Dead(a) ? Dead(b) : ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object other ? this == other : o == null && !Alive; }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static void Destroy(Object obj, float t = 0) { Engine.Destroy(obj, t); }
		public static void DontDestroyOnLoad(Object target) { Engine.Keep(target); }
		public static Object FindObjectOfType(Type type) { return Engine.FindObjectOfType(type); }
		/// <summary>
		/// Unlike Unity, which can clone any Object, this stub casts the original to GameObject, so
		/// any other kind throws InvalidCastException.
		/// </summary>
		public static Object Instantiate(Object original) { return Engine.Instantiate((GameObject)original, null, Quaternion.identity); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Engine.Instantiate((GameObject)original, position, rotation); }
	}

	public class GameObject : Object
	{
		public readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public int layer;
		internal bool active = true, wasActive, inScene, kept;

		public GameObject(string name)
		{
			this.name = name;
			transform = new RectTransform { gameObject = this };
			Engine.Register(this);
		}

		public Transform transform { get; private set; }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			if (active == value) return;
			active = value;
			Engine.Refresh(this);
		}

		public T GetComponent<T>() where T : class { return GetComponent(typeof(T)) as T; }
		public Component GetComponent(Type type) { return type.IsInstanceOfType(transform) ? transform : components.FirstOrDefault(type.IsInstanceOfType); }
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			Engine.Added(c);
			return c;
		}

		public void SendMessage(string methodName, object value)
		{
			if (!activeInHierarchy) return;
			foreach (var mb in components.OfType<MonoBehaviour>().ToList()) Engine.Call(mb, methodName, value);
		}

		public static GameObject Find(string name) { return Engine.Find(name, false); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		internal override bool Alive { get { return gameObject is not null && gameObject.Alive; } }

		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
		internal Component Clone(GameObject owner) { var c = (Component)MemberwiseClone(); c.gameObject = owner; return c; }
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		public bool enabled { get { return isEnabled; } set { if (isEnabled == value) return; isEnabled = value; Engine.EnabledChanged(this); } }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		/// <summary>
		/// Returns nothing in this stub, where Unity returns the started Coroutine.
		/// </summary>
		public void StartCoroutine(IEnumerator routine) { Engine.StartCoroutine(this, routine); }
		public static void print(object message) { Debug.Log(message); }
	}

	public class StateMachineBehaviour : Object
	{
		public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
		public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
		public virtual void OnStateMachineEnter(Animator animator, int stateMachinePathHash) { }
		public virtual void OnStateMachineExit(Animator animator, int stateMachinePathHash) { }
	}

	public class WaitForSeconds
	{
		public readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>World transforms: a child does not follow its parent's moves.</summary>
	public class Transform : Component
	{
		readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		/// <summary>
		/// Reads back the angles exactly as they were set, such as -3, while Unity derives them
		/// from the rotation within 0 to 360, which would give 357.
		/// </summary>
		public Vector3 localEulerAngles { get; set { field = value; rotation = Quaternion.Euler(value.x, value.y, value.z); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public int childCount { get { return children.Count; } }

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform is not null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value is not null) value.children.Add(this);
			}
		}

		public Transform GetChild(int index) { return children[index]; }
		public Transform FindChild(string n) { return children.FirstOrDefault(c => c.name == n); }
		public int GetSiblingIndex() { return parentTransform is null ? 0 : parentTransform.children.IndexOf(this); }
		public void LookAt(Vector3 target) { rotation = Quaternion.LookRotation(target - position); }
	}

	public class RectTransform : Transform { }

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public float magnitude { get { return MathF.Sqrt(x * x + y * y + z * z); } }
		public float this[int i] { get { return i == 0 ? x : i == 1 ? y : z; } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
		public override string ToString() { return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z); }
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	/// <summary>Euler angles in degrees, turned about z, then x, then y.</summary>
	public struct Quaternion
	{
		System.Numerics.Quaternion q;

		public static Quaternion identity { get { return new Quaternion { q = System.Numerics.Quaternion.Identity }; } }

		public static Quaternion Euler(float x, float y, float z)
		{
			const float r = MathF.PI / 180;
			return new Quaternion { q = System.Numerics.Quaternion.CreateFromYawPitchRoll(y * r, x * r, z * r) };
		}

		internal static Quaternion LookRotation(Vector3 d)
		{
			return Euler(-MathF.Asin(d.y / d.magnitude) * 180 / MathF.PI, MathF.Atan2(d.x, d.z) * 180 / MathF.PI, 0);
		}

		public static Vector3 operator *(Quaternion r, Vector3 v)
		{
			var n = System.Numerics.Vector3.Transform(new System.Numerics.Vector3(v.x, v.y, v.z), r.q);
			return new Vector3(n.X, n.Y, n.Z);
		}
	}

	public struct Color
	{
		/// <summary>
		/// Gives the default all-zero Color in this stub, where Unity's magenta is (1, 0, 1, 1).
		/// </summary>
		public static Color magenta { get { return new Color(); } }
	}

	public static class Mathf
	{
		public const float Infinity = float.PositiveInfinity;
		public static float Clamp(float value, float min, float max) { return value < min ? min : value > max ? max : value; }
	}

	public static class Random
	{
		static readonly System.Random source = new System.Random();
		public static float Range(float min, float max) { return min + (float)source.NextDouble() * (max - min); }
		public static int Range(int min, int max) { return source.Next(min, max); }
	}

	public static class Debug
	{
		static string lastRay;

		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("error: " + message); }

		/// <summary>Writes the ray when it differs from the last one drawn.</summary>
		public static void DrawRay(Vector3 start, Vector3 dir, Color color)
		{
			var line = "ray " + start + " -> " + dir;
			if (line != lastRay) Console.WriteLine(lastRay = line);
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1080 in this stub, whereas Unity reports the current screen height in pixels.
		/// </summary>
		public static int height { get { return 1080; } }
	}

	public enum KeyCode { Escape, UpArrow, Space, RightShift, F, M, Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9 }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position, deltaPosition;
	}

	/// <summary>The start sets the keys and touches of each frame (engine side).</summary>
	public static class Input
	{
		public static readonly HashSet<KeyCode> down = new HashSet<KeyCode>(), held = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		public static readonly List<Touch> touches = new List<Touch>();

		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetKeyDown(string name) { return down.Contains(Key(name)); }
		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch(int index) { return touches[index]; }

		public static KeyCode Key(string name) { return (KeyCode)Enum.Parse(typeof(KeyCode), char.IsDigit(name[0]) ? "Alpha" + name : name, true); }
	}

	/// <summary>Int and string values, read from the start's prefs file and written back by Save().</summary>
	public static class PlayerPrefs
	{
		static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>(StringComparer.Ordinal);
		static string file;

		public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out var v) && v is int i ? i : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { return values.TryGetValue(key, out var v) && v is string s ? s : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static void Save() { if (file != null) File.WriteAllLines(file, Lines()); }

		public static IEnumerable<string> Lines() { return values.Select(p => (p.Value is int ? "int " : "string ") + p.Key + "=" + p.Value); }

		public static void Load(string path)
		{
			file = path;
			values.Clear();
			if (!File.Exists(path)) return;
			foreach (var line in File.ReadAllLines(path).Where(l => l.Contains('=')))
			{
				int space = line.IndexOf(' '), eq = line.IndexOf('=');
				string key = line.Substring(space + 1, eq - space - 1), value = line.Substring(eq + 1);
				values[key] = line.StartsWith("int ") ? int.Parse(value) : value;
			}
		}
	}

	public enum RuntimePlatform { Android, IPhonePlayer }

	public static class Application
	{
		/// <summary>
		/// Always Android in this stub, whereas Unity reports the platform the game runs on.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static string loadedLevelName { get { return Engine.SceneName; } }
		public static void LoadLevel(string name) { Engine.RequestLoad(Array.IndexOf(Engine.BuildList, name), name); }
		public static void LoadLevel(int index) { Engine.RequestLoad(index, "#" + index); }
		/// <summary>
		/// Only logs the URL, where Unity opens it with the system.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("phone: opens " + url); }
		/// <summary>
		/// Logs, saves the prefs and sets Engine.Quit. Unity's Quit closes the player instead.
		/// </summary>
		public static void Quit() { Debug.Log("phone: the game closes"); PlayerPrefs.Save(); Engine.Quit = true; }
	}

	/// <summary>The Android bridge: logs each call it would make on the phone.</summary>
	public class AndroidJavaObject
	{
		protected readonly string className;
		public AndroidJavaObject(string className) { this.className = className; }
		/// <summary>
		/// Writes the call to the log instead of invoking the Java method as Unity does.
		/// </summary>
		public void Call(string methodName, params object[] args) { Debug.Log("phone: " + className + "." + methodName + "(" + string.Join(", ", args) + ")"); }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }

		public T CallStatic<T>(string methodName, params object[] args)
		{
			Debug.Log("phone: " + className + "." + methodName + "(" + string.Join(", ", args) + ")");
			// Gives a new logging object when an AndroidJavaObject is asked for and default(T) for
			// any other type, where Unity returns the Java method's result.
			return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(className + "." + methodName + "()") : default(T);
		}
	}

	public class Collider : Behaviour { }

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
	}

	public class Collision
	{
		public Collision(GameObject other) { gameObject = other; collider = other.GetComponent<Collider>(); }
		public GameObject gameObject { get; private set; }
		public Collider collider { get; private set; }
	}

	public class Rigidbody : Component
	{
		public Vector3 force;
		/// <summary>
		/// Only adds the force into a field, and nothing moves the object, unlike Unity's physics.
		/// </summary>
		public void AddForce(Vector3 f) { force = force + f; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public Transform transform { get { return collider is null ? null : collider.transform; } }
	}

	public static class Physics
	{
		public const int IgnoreRaycastLayer = 2;

		/// <summary>The nearest enabled BoxCollider of an active object along the ray (axis-aligned boxes),
		/// objects on the Ignore Raycast layer left out.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance)
		{
			hit = new RaycastHit();
			var d = direction * (1 / direction.magnitude);
			float best = maxDistance;
			foreach (var box in Engine.Objects.Where(g => g.activeInHierarchy && g.layer != IgnoreRaycastLayer).SelectMany(g => g.components.OfType<BoxCollider>()).Where(b => b.enabled))
			{
				float t = Enter(origin, d, box.transform.position, box.size);
				if (t >= 0 && t < best)
				{
					best = t;
					hit = new RaycastHit { collider = box, point = origin + d * t };
				}
			}
			return hit.collider is not null;
		}

		static float Enter(Vector3 o, Vector3 d, Vector3 c, Vector3 s)
		{
			float near = 0, far = float.PositiveInfinity;
			for (int i = 0; i < 3; i++)
			{
				float lo = c[i] - s[i] / 2 - o[i], hi = c[i] + s[i] / 2 - o[i];
				if (d[i] == 0)
				{
					if (lo > 0 || hi < 0) return -1;
					continue;
				}
				float a = lo / d[i], b = hi / d[i];
				near = Math.Max(near, Math.Min(a, b));
				far = Math.Min(far, Math.Max(a, b));
			}
			return near <= far ? near : -1;
		}
	}

	public class Animator : Behaviour
	{
		public readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		public readonly List<StateMachineBehaviour> behaviours = new List<StateMachineBehaviour>();
		public Avatar avatar;

		public void SetFloat(string n, float value) { parameters[n] = value; }
		public float GetFloat(string n) { return parameters.TryGetValue(n, out var v) && v is float f ? f : 0; }
		public void SetInteger(string n, int value) { parameters[n] = value; }
		public void SetBool(string n, bool value) { parameters[n] = value; }
		public void SetTrigger(string n) { parameters[n] = true; }
	}

	public struct AnimatorStateInfo
	{
		readonly string stateTag;
		public AnimatorStateInfo(string tag) { stateTag = tag; }
		public bool IsTag(string tag) { return tag == stateTag; }
	}

	public class Avatar : Object { }

	public class Sprite : Object { }

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
	}

	public class AudioSource : Behaviour
	{
		public int plays;
		/// <summary>
		/// Counts and logs the call, and no sound plays as it would in Unity.
		/// </summary>
		public void Play() { plays++; Debug.Log("audio: " + name); }
	}

	public class Animation : Behaviour
	{
		public int plays;
		public void Play() { plays++; Debug.Log("animation: " + name); }
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
		public RectTransform rectTransform { get { return (RectTransform)transform; } }
	}

	public class Dropdown : Behaviour
	{
		public int value;
		public Action<int> onValueChanged;
	}
}

namespace UnityEngine.SceneManagement
{
	/// <summary>Only imported by the scripts; loading goes through Application.LoadLevel.</summary>
	public static class SceneManager { }
}

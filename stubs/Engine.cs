// Stand-in for the game engine's own side, which the start (example/) drives: the build list and
// scene loading, the life cycle of the scripts (Awake, OnEnable, Start, Update, OnDisable,
// OnLevelWasLoaded), coroutines on scaled time, deferred Destroy and the objects of the scene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static string[] BuildList = new string[0];
		public static Action<int> BuildScene;
		public static string SceneName = "";
		public static bool Quit;
		public static readonly List<GameObject> Objects = new List<GameObject>();

		class Routine { public MonoBehaviour owner; public IEnumerator steps; public double until; }

		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<KeyValuePair<GameObject, double>> destroys = new List<KeyValuePair<GameObject, double>>();
		static bool building;
		static int pendingLoad = -1;
		static double time;

		public static void Reset()
		{
			foreach (var g in Objects.ToList()) DestroyNow(g);
			routines.Clear();
			destroys.Clear();
			pendingLoad = -1;
			time = 0;
			Time.timeScale = 1;
			Quit = false;
		}

		/// <summary>Loads a scene now: the old one goes (not the kept objects), the new one is built,
		/// woken, and OnLevelWasLoaded reaches every behaviour.</summary>
		public static void Load(int index)
		{
			foreach (var g in Objects.ToList()) if (!Root(g).kept) DestroyNow(g);
			SceneName = BuildList[index];
			Debug.Log("scene: " + SceneName);
			int first = Objects.Count;
			building = true;
			try { BuildScene(index); }
			finally { building = false; }
			foreach (var g in Objects.Skip(first).ToList()) Refresh(g);
			foreach (var mb in Behaviours()) Call(mb, "OnLevelWasLoaded", index);
		}

		/// <summary>One frame: all Starts due (also of what a Start switched on), then Updates, then
		/// coroutines, then the frame's end (due Destroys, a requested load). True when it loaded a scene.</summary>
		public static bool Frame()
		{
			// Game time advances by exactly a thirtieth of a second times Time.timeScale each
			// frame, whereas Unity's time follows the real length of the frame.
			time += Time.timeScale / 30.0;
			List<MonoBehaviour> due;
			while ((due = Behaviours().Where(mb => mb && !mb.started && mb.enabled).ToList()).Count > 0)
				foreach (var mb in due)
					if (mb && !mb.started && mb.enabled && mb.gameObject.activeInHierarchy) { mb.started = true; Call(mb, "Start"); }
			var live = Behaviours();
			foreach (var mb in live)
				if (mb && mb.started && mb.enabled && mb.gameObject.activeInHierarchy) Call(mb, "Update");
			foreach (var r in routines.ToList())
			{
				if (!r.owner || !r.owner.gameObject.activeInHierarchy) routines.Remove(r);
				else if (time >= r.until - 1e-6) Step(r);
			}
			foreach (var d in destroys.ToList())
				if (time >= d.Value - 1e-6) { destroys.Remove(d); DestroyNow(d.Key); }
			if (pendingLoad < 0) return false;
			int index = pendingLoad;
			pendingLoad = -1;
			Load(index);
			return true;
		}

		public static void RequestLoad(int index, string label)
		{
			if (index < 0 || index >= BuildList.Length) Debug.LogError("scene " + label + " couldn't be loaded: it is not in the build list");
			else pendingLoad = index;
		}

		/// <summary>Takes an object out of the scene: it keeps its components for Instantiate but lives no life cycle.</summary>
		public static GameObject Prefab(GameObject g)
		{
			Objects.Remove(g);
			g.inScene = false;
			return g;
		}

		public static GameObject Find(string name, bool inactiveToo)
		{
			// With inactiveToo set, this can also return an inactive object, which Unity's
			// GameObject.Find never does.
			return Objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy) ?? (inactiveToo ? Objects.FirstOrDefault(g => g.name == name) : null);
		}

		public static void LogException(Exception e)
		{
			Console.WriteLine("exception: " + e.GetType().Name + " in " + e.TargetSite?.DeclaringType?.Name + "." + e.TargetSite?.Name + ": " + e.Message);
		}

		public static void Call(MonoBehaviour mb, string method, params object[] args)
		{
			var m = mb.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return;
			try { m.Invoke(mb, m.GetParameters().Length == 0 ? null : args); }
			catch (TargetInvocationException e) { LogException(e.InnerException); }
		}

		internal static void Register(GameObject g)
		{
			g.inScene = true;
			Objects.Add(g);
		}

		internal static void Added(Component c)
		{
			var g = c.gameObject;
			if (building || !g.inScene) return;
			if (g.wasActive && c is MonoBehaviour mb) Wake(mb);
			else Refresh(g);
		}

		/// <summary>Wakes or puts to sleep an object and its children whose active state changed.</summary>
		internal static void Refresh(GameObject g)
		{
			if (building) return;
			bool now = g.inScene && !g.destroyed && g.activeInHierarchy;
			if (now != g.wasActive)
			{
				g.wasActive = now;
				foreach (var mb in g.components.OfType<MonoBehaviour>().ToList())
					if (now) Wake(mb);
					else if (mb.enabled) Call(mb, "OnDisable");
			}
			for (int i = 0; i < g.transform.childCount; i++) Refresh(g.transform.GetChild(i).gameObject);
		}

		internal static void EnabledChanged(Behaviour b)
		{
			if (b is MonoBehaviour mb && mb.awoken && mb.gameObject.wasActive) Call(mb, b.enabled ? "OnEnable" : "OnDisable");
		}

		internal static void Destroy(Object obj, float t)
		{
			// Only a GameObject is queued; anything else passed here is dropped, whereas Unity's
			// Destroy also removes a component.
			if (obj is GameObject g) destroys.Add(new KeyValuePair<GameObject, double>(g, time + t));
		}

		internal static void Keep(Object target)
		{
			((target as Component)?.gameObject ?? (GameObject)target).kept = true;
		}

		internal static Object FindObjectOfType(Type type)
		{
			return Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).FirstOrDefault(type.IsInstanceOfType);
		}

		/// <summary>Copies an object with its components' fields and its children, as "NAME(Clone)".</summary>
		internal static GameObject Instantiate(GameObject original, Vector3? position, Quaternion rotation)
		{
			var copy = Copy(original, null);
			copy.name = original.name + "(Clone)";
			if (position.HasValue)
			{
				copy.transform.position = position.Value;
				copy.transform.rotation = rotation;
			}
			Refresh(copy);
			return copy;
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps)
		{
			var r = new Routine { owner = owner, steps = steps };
			routines.Add(r);
			Step(r);
		}

		static void Step(Routine r)
		{
			try
			{
				if (!r.steps.MoveNext()) { routines.Remove(r); return; }
			}
			catch (Exception e)
			{
				LogException(e);
				routines.Remove(r);
				return;
			}
			var wait = r.steps.Current as WaitForSeconds;
			// Only WaitForSeconds delays the next step; any other yielded value, such as another
			// coroutine, resumes on the next frame, whereas Unity waits for a yielded coroutine to
			// finish.
			r.until = wait == null ? 0 : time + wait.seconds;
		}

		static GameObject Copy(GameObject original, Transform parent)
		{
			var g = new GameObject(original.name) { tag = original.tag, layer = original.layer, active = original.active };
			g.transform.position = original.transform.position;
			g.transform.rotation = original.transform.rotation;
			g.transform.localScale = original.transform.localScale;
			g.transform.parent = parent;
			foreach (var c in original.components)
			{
				var k = c.Clone(g);
				if (k is MonoBehaviour mb) mb.awoken = mb.started = false;
				g.components.Add(k);
			}
			for (int i = 0; i < original.transform.childCount; i++) Copy(original.transform.GetChild(i).gameObject, g.transform);
			return g;
		}

		static void Wake(MonoBehaviour mb)
		{
			if (!mb.awoken)
			{
				mb.awoken = true;
				Call(mb, "Awake");
			}
			if (mb && mb.enabled && mb.gameObject.wasActive) Call(mb, "OnEnable");
		}

		static void DestroyNow(GameObject g)
		{
			if (g.destroyed) return;
			while (g.transform.childCount > 0) DestroyNow(g.transform.GetChild(0).gameObject);
			if (g.wasActive)
			{
				g.wasActive = false;
				foreach (var mb in g.components.OfType<MonoBehaviour>()) if (mb.enabled) Call(mb, "OnDisable");
			}
			g.destroyed = true;
			g.transform.parent = null;
			Objects.Remove(g);
		}

		static GameObject Root(GameObject g)
		{
			return g.transform.parent is null ? g : Root(g.transform.parent.gameObject);
		}

		static List<MonoBehaviour> Behaviours()
		{
			return Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
		}
	}
}

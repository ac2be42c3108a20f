// The start: does the engine's part for the game's scripts. It reads the PlayerPrefs file, boots the
// game as its own boot would, loads build index 0, and then turns each line of standard input into
// the player's input (or a physics report), running one frame after each. See README.md.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	public static void Main(string[] args)
	{
		Launch(args.Length > 0 ? args[0] : "playerprefs.txt");
		string line;
		while (!Engine.Quit && (line = Console.ReadLine()) != null) Command(line);
		PlayerPrefs.Save();
	}

	public static void Launch(string prefsFile)
	{
		Engine.Reset();
		PlayerPrefs.Load(prefsFile);
		Engine.BuildList = Scenes.BuildList;
		Engine.BuildScene = Scenes.Build;
		AGameUtils.initAnalytics();
		GameManager manager = GameManager.instance;
		Engine.Load(0);
		Engine.Frame();
	}

	/// <summary>One command, then one frame; a key is released on a second frame. After a load, the
	/// new scene's first frame runs too (releasing the key), so that what follows sees it started.</summary>
	public static void Command(string line)
	{
		var words = Regex.Matches(line, "\"([^\"]*)\"|\\S+").Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Value).ToArray();
		if (words.Length == 0) return;
		try { Do(words); }
		catch (Exception e) { Engine.LogException(e is TargetInvocationException ? e.InnerException : e); }
		bool loaded = Engine.Frame();
		bool pressed = Input.held.Count > 0;
		Input.touches.Clear();
		Input.up.UnionWith(Input.held);
		Input.down.Clear();
		Input.held.Clear();
		if ((loaded || pressed) && Engine.Frame()) Engine.Frame();
		Input.up.Clear();
	}

	static void Do(string[] w)
	{
		switch (w[0])
		{
			case "click":
				Click(Find(w[1]), w[2], w.Skip(3).ToArray());
				break;
			case "key":
				Input.down.Add(Input.Key(w[1]));
				Input.held.Add(Input.Key(w[1]));
				break;
			case "touch":
				Input.touches.Add(new Touch { phase = TouchPhase.Moved, position = new Vector2(Number(w[1]), Number(w[2])), deltaPosition = new Vector2(Number(w[3]), Number(w[4])) });
				break;
			case "pick":
				var dropdown = Find(w[1]).GetComponent<Dropdown>();
				dropdown.value = int.Parse(w[2]);
				dropdown.onValueChanged(dropdown.value);
				break;
			case "collide":
				if (!Touching(Find(w[1]), Find(w[2]))) break;
				Find(w[1]).SendMessage("OnCollisionEnter", new Collision(Find(w[2])));
				Find(w[2]).SendMessage("OnCollisionEnter", new Collision(Find(w[1])));
				break;
			case "trigger":
				if (!Touching(Find(w[1]), Find(w[2]))) break;
				Find(w[1]).SendMessage("OnTriggerEnter", Find(w[2]).GetComponent<Collider>());
				Find(w[2]).SendMessage("OnTriggerEnter", Find(w[1]).GetComponent<Collider>());
				break;
			case "state":
				State(Find(w[1]).GetComponent<Animator>(), w[2] == "enter", w.Length > 3 ? w[3] : null);
				break;
			case "wait":
				for (int i = (int)Math.Round(Number(w[1]) * 30); i > 1; i--) Engine.Frame();
				break;
			case "show":
				if (w.Length > 1) Show(Find(w[1]), 0, false);
				else foreach (var g in Engine.Objects.Where(g => g.transform.parent == null).ToList()) Show(g, 0, true);
				break;
			case "prefs":
				foreach (var pref in PlayerPrefs.Lines()) Console.WriteLine(pref);
				break;
			default:
				Console.WriteLine("unknown command: " + w[0]);
				break;
		}
	}

	static GameObject Find(string name)
	{
		var g = Engine.Find(name, true);
		if (g == null) throw new ArgumentException("no object named " + name);
		return g;
	}

	/// <summary>The physics reports contacts only between active objects whose colliders are on.</summary>
	static bool Touching(params GameObject[] objects)
	{
		return objects.All(g => g.activeInHierarchy && g.GetComponent<Collider>() != null && g.GetComponent<Collider>().enabled);
	}

	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	/// <summary>Presses a button: the public method of that name on the object's script that has it (scripts first).</summary>
	static void Click(GameObject g, string method, string[] args)
	{
		foreach (var c in g.components.OrderBy(c => c is MonoBehaviour ? 0 : 1))
		{
			var m = c.GetType().GetMethods().FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
			if (m == null) continue;
			m.Invoke(c, m.GetParameters().Select((p, i) => Argument(p.ParameterType, args[i])).ToArray());
			return;
		}
		throw new MissingMethodException(g.name + " has no " + method);
	}

	static object Argument(Type type, string s)
	{
		if (type == typeof(GameObject)) return Find(s);
		if (typeof(Component).IsAssignableFrom(type)) return Find(s).GetComponent(type);
		return Convert.ChangeType(s, type, CultureInfo.InvariantCulture);
	}

	static void State(Animator animator, bool enter, string tag)
	{
		foreach (var b in animator.behaviours)
		{
			if (tag == null && enter) b.OnStateMachineEnter(animator, 0);
			else if (tag == null) b.OnStateMachineExit(animator, 0);
			else if (enter) b.OnStateEnter(animator, new AnimatorStateInfo(tag), 0);
			else b.OnStateExit(animator, new AnimatorStateInfo(tag), 0);
		}
	}

	/// <summary>An object with its tag, scripts, text, sprite, switched-off image, scale and animator
	/// parameters, then its children (the active ones only when showing the whole scene).</summary>
	static void Show(GameObject g, int depth, bool activeOnly)
	{
		if (activeOnly && !g.activeSelf) return;
		var line = new string(' ', 2 * depth) + g.name + (g.activeSelf ? "" : " (inactive)") + (g.tag == "Untagged" ? "" : " [" + g.tag + "]");
		var scripts = g.components.OfType<MonoBehaviour>().Select(c => c.GetType().Name).ToList();
		if (scripts.Count > 0) line += " {" + string.Join(", ", scripts) + "}";
		var text = g.GetComponent<Text>();
		if (text != null && text.text != "") line += " \"" + text.text + "\"";
		var image = g.GetComponent<Image>();
		if (image != null && !image.enabled) line += " image-off";
		var sprite = image != null && image.sprite ? image.sprite : g.GetComponent<SpriteRenderer>()?.sprite;
		if (sprite) line += " sprite=" + sprite.name;
		if (g.transform.localScale.x != 1) line += " scale=" + g.transform.localScale.x;
		var animator = g.GetComponent<Animator>();
		if (animator != null && animator.parameters.Count > 0) line += " animator(" + string.Join(", ", animator.parameters.Select(p => p.Key + "=" + p.Value)) + ")";
		Console.WriteLine(line);
		for (int i = 0; i < g.transform.childCount; i++) Show(g.transform.GetChild(i).gameObject, depth + 1, activeOnly);
	}
}

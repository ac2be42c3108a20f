// The scenes of the build list, built as the engine's loader would: the scripts placed in each
// scene, their fields set before the scene's Awake. What a field needs and no script finds by name is
// a blank placeholder named after the field (no art), shared by every field of that name in the scene.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;
using static GameAnalytics_Views;
using Object = UnityEngine.Object;

public static class Scenes
{
	public static readonly string[] BuildList = { "MainScreen", "charecterselection", "LevelSelection", "summery", "GamePlay", "gameend", "ModeSelection", "MainMenu" };

	/// <summary>
	/// One builder per build index, parallel to BuildList; "ModeSelection" and "MainMenu" both get
	/// Menu.
	/// </summary>
	static readonly Action[] Builders = { MainScreen, CharacterSelection, LevelSelection, Summery, GamePlay, GameEnd, Menu, Menu };

	/// <summary>Placeholders that start hidden: dialogs, panels and what the scripts switch on.</summary>
	static readonly HashSet<string> Hidden = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
	{
		"exitdialog", "lockedDialog", "Purchase", "fail", "popUps", "lockedPanel", "car2", "car3", "car4", "laoading", "loading",
		"GameOver_Dilogue", "objectives", "Level10", "level10Animation", "DestinationSpots", "friendButton", "Levels", "PauseDialoge",
		"gun", "gun1", "gun2", "gun3", "gun4", "fire_rifel", "rifel", "touchpanel", "firebutton", "crosair", "mountbutton", "Spark",
		"charecters", "gameover", "gamecomplete", "nextbutton", "rateusdialog"
	};

	/// <summary>Fields that name the same object under another name.</summary>
	static readonly Dictionary<string, string> Alias = new Dictionary<string, string>
	{
		{ "unlocknow", "unlockbutton" }, { "buy", "buybutton" }, { "upgradeall", "upgradebutton" }, { "friendbutton", "friendButton" },
		{ "joystick", "jostick" }, { "joysticbackground", "joystickbackground" }, { "crossair", "crosair" }
	};

	/// <summary>Array lengths as the scripts index them; other arrays get 10, one a level.</summary>
	static readonly Dictionary<string, int> Counts = new Dictionary<string, int>
	{
		{ "Locks", 4 }, { "bulletes", 8 }, { "prices", 5 }, { "SpeedPArameters", 5 }, { "charecters", 5 }, { "avatars", 5 }, { "Horsepoints", 6 }, { "DestinationSpots", 3 }
	};

	/// <summary>
	/// Placeholders of the scene being built, keyed by the unprefixed name asked of Blank, so every
	/// field of one name shares one object.
	/// </summary>
	static Dictionary<string, GameObject> pool;
	static string prefix;
	/// <summary>
	/// Count of Engine.Objects before the builder runs, so the final Fill skips objects kept from
	/// an earlier scene.
	/// </summary>
	static int first;

	public static void Build(int index)
	{
		pool = new Dictionary<string, GameObject>();
		prefix = "";
		first = Engine.Objects.Count;
		Builders[index]();
		// Fields a builder set by hand are no longer empty, so Fill keeps them. The array is taken
		// before Fill runs, so placeholders that Fill creates are not filled in turn.
		Fill(Engine.Objects.Skip(first).ToArray());
	}

	static void MainScreen()
	{
		var analytics = Blank("GoogleAnalytics").With(typeof(GoogleAnalytics)).GetComponent<GoogleAnalytics>();
		analytics.GAv3_Prefab = Engine.Prefab(new GameObject("GAv3_Prefab").With(typeof(GoogleAnalyticsV4)));
		// One view per build index, in BuildList order; Level_Selection serves both LevelSelection
		// and summery.
		analytics.Scene_Views = new[] { Main_Menu, Vehicle_Selection, Level_Selection, Level_Selection, Game_Play, Game_Over, Mode_Selection, Main_Menu };
		Blank("mainMenu").With(typeof(mainMenu));
		Blank("ReloadLvl").With(typeof(ReloadLvl));
		var events = Blank("EventGenerator").With(typeof(EventGenerator)).GetComponent<EventGenerator>();
		// Filled ahead of Build's own Fill so that the field read on the next line already holds a
		// placeholder.
		Fill(events.gameObject);
		events.dd.onValueChanged += value => events.SelectedCurrentValue();
	}

	static void CharacterSelection()
	{
		var switcher = Blank("CameraSwitcher1").With(typeof(CameraSwitcher1)).GetComponent<CameraSwitcher1>();
		switcher.cars = new[] { "HorseRider Controller Humanoid", "char01agent", "char02agent", "char03agent", "char04agent" }.Select(Blank).ToArray();
		var store = Blank("InAppStore").With(typeof(InAppStore)).GetComponent<InAppStore>();
		Blank("InAppTestingScript").With(typeof(InAppTestingScript));
		Fill(switcher.gameObject);
		// The store gets entries 1 to 4 of the switcher's prices: store.prices[0] is
		// switcher.prices[1].
		store.prices = switcher.prices.Skip(1).ToArray();
		// Leaves only entry 0 shown; SpeedPArameters needs five entries here, which Counts gives.
		for (int i = 1; i < 5; i++)
		{
			switcher.cars[i].SetActive(false);
			switcher.SpeedPArameters[i].SetActive(false);
		}
	}

	/// <summary>Each template has its own placeholders, those of Templete1 and Templete2 named T1_ and T2_.</summary>
	static void LevelSelection()
	{
		// Templete3 is filled with unprefixed placeholders, Templete1 after Template("T1_"), and
		// Templete2 only by Build's final Fill after Template("T2_"), so fields of the same name
		// get separate objects per template.
		var third = Blank("UI_LevelManager_Templete3").With(typeof(UI_LevelManager_Templete3));
		var one = Blank("UI_LevelManager_Templete1").With(typeof(UI_LevelManager_Templete1));
		Blank("UI_LevelManager_Templete2").With(typeof(UI_LevelManager_Templete2));
		third.GetComponent<UI_LevelManager_Templete3>().levelNumbers = Buttons();
		New("lock", Blank("Level_Image_Display").transform);
		Fill(third);
		Template("T1_");
		one.GetComponent<UI_LevelManager_Templete1>().levelNumbers = Buttons();
		Fill(one);
		Template("T2_");
		// With the prefix T2_ this is a new T2_Level_Image_Display, which gets a child named
		// Level_Locked.
		New("Level_Locked", Blank("Level_Image_Display").transform);
	}

	static void Summery()
	{
		Blank("carselection").With(typeof(carselection));
		Blank("UIButtonHelper").With(typeof(UIButtonHelper));
		// Made by name whether or not a field asks for them; GameOver_Dilogue and loading are in
		// Hidden and start inactive, the other two start active.
		foreach (var dialog in new[] { "Rate_us_dialogue", "GameOver_Dilogue", "Exit_Dilougue", "loading" }) Blank(dialog);
	}

	static void GamePlay()
	{
		var player = Blank("Rider Controller Humanoid").With(typeof(Health), typeof(JeepFiring), typeof(CharecterHandler), typeof(HorseDetection),
			typeof(buletecollisiondetection), typeof(smoo), typeof(RiderControllerMounted), typeof(BoxCollider)).Put("Player", 0, 0, 0);
		// New bypasses the pool, so the Blank("impactFlesh") below makes a second, top-level
		// object of that name.
		New("impactFlesh", player.transform, true);
		player.GetComponent<Animator>().behaviours.AddRange(new StateMachineBehaviour[] { new BlendIdle(), new RandomIdles(), new Mounting() });
		var aim = Blank("AimCamera").With(typeof(TouchInput)).Put("Untagged", 0, 1.5f, 0);
		var second = Blank("SecondCamera").With(typeof(touchinput1));
		second.GetComponent<touchinput1>().cam = second;
		// Fields named cowboy or Target get the player, and fields named spooner or cam get
		// AimCamera; touchinput1.cam was set above, so it keeps its own object.
		pool["cowboy"] = pool["Target"] = player;
		pool["spooner"] = pool["cam"] = aim;
		Blank("Horse").With(typeof(BoxCollider)).Put("Horse", 3, 0, 2);
		Blank("freelookcamera").With(typeof(SmoothFollow));
		player.GetComponent<JeepFiring>().BulletePrefab = Prefab("PlayerBullet", "Untagged", typeof(PlayerBulleteCollision));
		Blank("civilian").With(typeof(citizenWalk), typeof(hoMove), typeof(BoxCollider)).Put("civilian", 5, 1.5f, 8.66f);
		New("Flame", Blank("Drum").With(typeof(BoxCollider)).Put("Drum", -5, 1.5f, 8.66f).transform, true);
		Blank("walker").With(typeof(walking_animation));
		foreach (var name in new[] { "Terrain", "points", "Missions", "impactFlesh" }) Blank(name);
		var ui = Blank("UIManager").With(typeof(UIManager)).GetComponent<UIManager>();
		ui.array = ui.friends = Friends("friends");
		ui.level3_friends = Friends("level3_friends");
		ui.level5_friends = Friends("level5_friends");
		ui.level7_friends = Friends("level7_friends");
		ui.level9_friends = Friends("level9_friends");
		var mission = Blank("MissionHandler").With(typeof(MissionHandler)).GetComponent<MissionHandler>();
		// Filled early so that points (10), Horsepoints (6, from Counts), DestinationSpots and
		// Levels exist before they are placed; the DestinationSpot scripts added afterwards are
		// still filled by Build's final Fill.
		Fill(mission.gameObject);
		for (int i = 0; i < 10; i++) mission.points[i].Put("Untagged", 2 * i, 0, 0);
		for (int i = 0; i < 6; i++) mission.Horsepoints[i].Put("Untagged", 2 * i, 0, -5);
		foreach (var spot in mission.DestinationSpots) spot.With(typeof(DestinationSpot), typeof(BoxCollider));
		var enemyBullet = Prefab("EnemyBullet", "EnemyBullete", typeof(EnemyBulletCollision));
		// objective_ref is read at indices 1 to 10. In level 10, enemies numbered above
		// GameVariables.Level10 go into the Level10 section, all others into Levels[level - 1],
		// which the ten default entries cover.
		for (int level = 1; level <= 10; level++)
			for (int i = 1; i <= GameVariables.objective_ref[level]; i++)
				Enemy(i, level == 10 && i > GameVariables.Level10 ? mission.Level10 : mission.Levels[level - 1], enemyBullet);
	}

	static void GameEnd()
	{
		Blank("gameendhandler").With(typeof(gameendhandler));
	}

	static void Menu()
	{
		Blank("UI_Manager").With(typeof(UI_Manager));
	}

	static GameObject[] Buttons()
	{
		var row = New(prefix + "Levels");
		return Enumerable.Range(1, 10).Select(i => { var b = New(prefix + "Level" + i, row.transform); New("lock", b.transform); return b; }).ToArray();
	}

	/// <summary>Enemy i of a level, inside that level's section, 8 + 2i ahead of the aim.</summary>
	static void Enemy(int i, GameObject section, GameObject bullet)
	{
		var enemy = New("Enemy" + i, section.transform).With(typeof(EnemyHealth), typeof(EnemyFiring), typeof(hoMove), typeof(BoxCollider)).Put("Enemy", 0, 1.5f, 8 + 2 * i);
		New("Map_spot", enemy.transform);
		var firing = enemy.GetComponent<EnemyFiring>();
		// Set by hand, so Fill does not give this enemy the AimCamera that pool["spooner"] names.
		firing.spooner = New("spooner", enemy.transform).Put("Untagged", 0, 1.5f, 8 + 2 * i);
		firing.Bulleteprefab = bullet;
	}

	static GameObject[] Friends(string name)
	{
		var group = new[] { New(name + 0, null, true), New(name + 1, null, true) };
		New("Rider Controller Humanoid", group[0].transform);
		return group;
	}

	static void Template(string namePrefix)
	{
		// Clearing the pool makes later fields get new objects; the earlier placeholders stay in
		// the scene under their old names.
		prefix = namePrefix;
		pool.Clear();
	}

	/// <summary>Sets each empty public field of the game's scripts on these objects.</summary>
	static void Fill(params GameObject[] objects)
	{
		// Only scripts whose type has no namespace: engine and asset scripts such as SmoothFollow
		// keep their empty fields. ToList takes a snapshot because Make may add components to
		// these objects.
		foreach (var script in objects.SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(s => s.GetType().Namespace == null).ToList())
			foreach (var field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				var value = field.GetValue(script);
				// Empty means null or an array of length zero.
				if (value is Array array ? array.Length > 0 : value != null) continue;
				string name;
				// The alias also drives the Hidden and Counts lookups: the field crossair gets the
				// object crosair, which starts hidden.
				if (!Alias.TryGetValue(field.Name, out name)) name = field.Name;
				var type = field.FieldType.IsArray ? field.FieldType.GetElementType() : field.FieldType;
				if (!typeof(Object).IsAssignableFrom(type)) continue;
				if (!field.FieldType.IsArray)
				{
					field.SetValue(script, Make(type, name, name));
					continue;
				}
				int count;
				// Length from Counts, else 10: a field bulletes gets items bulletes0 to bulletes7.
				var items = Array.CreateInstance(type, Counts.TryGetValue(name, out count) ? count : 10);
				// Items take the field name as kind, so all of them share its Hidden setting.
				for (int i = 0; i < items.Length; i++) items.SetValue(Make(type, name + i, name), i);
				field.SetValue(script, items);
			}
	}

	static object Make(Type type, string name, string kind)
	{
		if (type == typeof(Sprite) || type == typeof(Avatar))
		{
			var art = (Object)Activator.CreateInstance(type);
			art.name = name;
			return art;
		}
		// Game scripts are looked up, not made: an active instance already in the scene, or null
		// if there is none, which leaves the field empty for a later Fill.
		if (typeof(MonoBehaviour).IsAssignableFrom(type)) return Object.FindObjectOfType(type);
		var g = Blank(name, kind);
		// The shared placeholder itself, or its component of that type, added when New did not
		// supply one, so later fields of that name get the same component.
		return type == typeof(GameObject) ? g : g.GetComponent(type) ?? g.AddComponent(type);
	}

	static GameObject Blank(string name) { return Blank(name, name); }

	static GameObject Blank(string name, string kind)
	{
		GameObject g;
		// The first request decides: the object takes the current prefix and starts inactive if
		// kind is in Hidden, compared without case; after Template("T1_"), Blank("lockedDialog")
		// makes an inactive T1_lockedDialog.
		return pool.TryGetValue(name, out g) ? g : pool[name] = New(prefix + name, null, Hidden.Contains(kind));
	}

	/// <summary>A blank object carrying the engine components that the scripts look up.</summary>
	static GameObject New(string name, Transform parent = null, bool hidden = false)
	{
		// Each placeholder carries these seven, so a script's GetComponent for any of them finds
		// one.
		var g = new GameObject(name).With(typeof(AudioSource), typeof(Animator), typeof(Animation), typeof(Image), typeof(Text), typeof(Camera), typeof(SpriteRenderer));
		g.transform.parent = parent;
		g.SetActive(!hidden);
		return g;
	}

	/// <summary>A bullet: kept outside the scene, on the layer that the aim's ray passes through.</summary>
	static GameObject Prefab(string name, string tag, Type script)
	{
		// Engine.Prefab takes it out of Engine.Objects, so Build's final Fill never reaches its
		// script.
		var g = Engine.Prefab(new GameObject(name).With(script, typeof(Rigidbody), typeof(BoxCollider)));
		g.tag = tag;
		g.layer = Physics.IgnoreRaycastLayer;
		return g;
	}

	static GameObject With(this GameObject g, params Type[] components)
	{
		foreach (var type in components) g.AddComponent(type);
		return g;
	}

	static GameObject Put(this GameObject g, string tag, float x, float y, float z)
	{
		g.tag = tag;
		g.transform.position = new Vector3(x, y, z);
		return g;
	}
}

// Runs the game from the start as the player would: a fresh launch with the given PlayerPrefs, then
// commands; captures what the game prints. The engine's state is global, so tests run one at a time.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play : IDisposable
{
	readonly StringWriter output = new StringWriter();
	protected readonly string prefs = Path.GetTempFileName();

	protected Play()
	{
		Console.SetOut(output);
		typeof(MoPubAds).GetField("bannerInit", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
		InAppStore.firstTimeInStore = false;
		InAppStore.table.Clear();
		GameVariables.gamecompletecounter = 0;
		GameVariables.status = GameVariables.gamestatus.gameover;
		Soomla.Market.Answer = null;
	}

	/// <summary>Launches the start with these prefs ("int coin=300", "string Truck=char01agent").</summary>
	protected void Launch(params string[] prefLines)
	{
		File.WriteAllLines(prefs, prefLines);
		Program.Launch(prefs);
	}

	protected void Do(params string[] commands)
	{
		foreach (var command in commands) Program.Command(command);
	}

	/// <summary>Launches with all levels unlocked and plays up to the first frame of level n with the
	/// given character (0-4).</summary>
	protected void PlayLevel(int n, int character = 0, params string[] prefLines)
	{
		Launch(prefLines.Prepend("int UnLockedLevels=10").ToArray());
		Do("click mainMenu Play");
		for (int i = 0; i < character; i++) Do("click CameraSwitcher1 SwitchRight");
		Do("click CameraSwitcher1 PlayButton", "click UI_LevelManager_Templete3 selectLevel Level" + n, "click UI_LevelManager_Templete3 OnSelect", "click carselection LoadLevel 4");
	}

	/// <summary>Shoots until n enemies have died (two pistol shots each).</summary>
	protected void Kill(int n)
	{
		for (int i = 0; i < 2 * n; i++) Do("click \"Rider Controller Humanoid\" OnFire", "wait 0.3");
		Do("wait 0.6");
	}

	/// <summary>Enemies 1-n drop to 0 health, as after their second hit.</summary>
	protected void Down(int n)
	{
		for (int i = 1; i <= n; i++) Get<EnemyHealth>("Enemy" + i).Health = 0;
		Do("wait 0.1");
	}

	protected static GameObject Obj(string name) { return Engine.Find(name, true); }
	protected static T Get<T>(string name) where T : class { return Obj(name).GetComponent<T>(); }
	protected static bool Active(string name) { return Obj(name).activeInHierarchy; }
	protected static string Text(string name) { return Get<UnityEngine.UI.Text>(name).text; }
	protected static bool Locked(string button) { return Obj(button).transform.GetChild(0).gameObject.activeSelf; }
	protected string Output { get { return output.ToString(); } }
	protected int Count(string line)
	{
		int n = 0;
		for (int i = Output.IndexOf(line); i >= 0; i = Output.IndexOf(line, i + line.Length)) n++;
		return n;
	}

	public void Dispose()
	{
		Console.SetOut(new StreamWriter(Console.OpenStandardOutput()) { AutoFlush = true });
		File.Delete(prefs);
	}
}

/*
 * Checks game rules beyond the menus: mission setup from LevelNo, level-end bonuses and unlocking,
 * how often the game asks for a rating, enemy damage per character, reloading while paused,
 * writing prefs when input ends, and the removed-ads state. Tests either launch and jump by key or
 * play into level 1 through PlayLevel.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class Rules : Play
{
	/// <summary>
	/// Quoted because command words are split on spaces and this name has spaces.
	/// </summary>
	const string Player = "\"Rider Controller Humanoid\"";

	/// <summary>
	/// LevelNo 11 has no setup and falls back to level 1; horsepoint -1 means the horse keeps its
	/// default spot (3, 0, 2).
	/// </summary>
	[Theory]
	[InlineData(5, 5, -1)]
	[InlineData(8, 8, 4)]
	[InlineData(11, 1, -1)]
	public void MissionHandler_SetsUpTheLevelOrFallsBackToLevel1(int levelNo, int level, int horsepoint)
	{
		Launch("int LevelNo=" + levelNo);
		Do("key 6");
		Assert.True(Active("objectives" + (level - 1)) && Active("Levels" + (level - 1)));
		Assert.Equal(Obj("points" + (level - 1)).transform.position, Obj("Rider Controller Humanoid").transform.position);
		var horse = horsepoint < 0 ? new Vector3(3, 0, 2) : Obj("Horsepoints" + horsepoint).transform.position;
		Assert.Equal(horse, Obj("Horse").transform.position);
	}

	/// <summary>
	/// Level 10 is the last: its bonus is 300, no next button shows, and UnLockedLevels stays at
	/// 10.
	/// </summary>
	[Theory]
	[InlineData(3, "10", true)]
	[InlineData(10, "300", false)]
	public void GameEnd_WonLevelUnlocksTheNextAndAddsItsBonus(int level, string bonus, bool next)
	{
		Launch("int LevelNo=" + level, "int UnLockedLevels=" + level);
		// Set directly because the base constructor leaves the status at gameover.
		GameVariables.status = GameVariables.gamestatus.levelcomplete;
		GameVariables.LevelCoins = 0;
		Do("key 5");
		Assert.Equal(bonus, Text("score"));
		Assert.Equal(next, Active("nextbutton"));
		Assert.Equal(Math.Min(level + 1, 10), PlayerPrefs.GetInt("UnLockedLevels"));
	}

	[Fact]
	public void GameEnd_EveryThirdWinAsksForARatingAndReplaysUnlockNothing()
	{
		// gamecompletecounter is reset only by the constructor, so wins add up across launches and
		// the third asks for a rating.
		for (int win = 1; win <= 4; win++)
		{
			Launch("int LevelNo=3", "int UnLockedLevels=5");
			GameVariables.status = GameVariables.gamestatus.levelcomplete;
			Do("key 5");
			Assert.Equal(win == 3, Active("rateusdialog"));
			Assert.Equal(5, PlayerPrefs.GetInt("UnLockedLevels"));
		}
	}

	[Theory]
	[InlineData(1, 95)]
	[InlineData(2, 96)]
	[InlineData(3, 97)]
	[InlineData(4, 98)]
	public void EnemyBullet_HurtsByCharacter(int character, float health)
	{
		PlayLevel(1, character, "string char0" + character + "agent=unlocked");
		Do("collide EnemyBullet(Clone) " + Player);
		Assert.Equal(health, Get<Health>("Rider Controller Humanoid").health);
	}

	[Fact]
	public void Pause_StallsTheReload()
	{
		PlayLevel(1);
		// One round left, so a single shot empties the magazine and starts a reload.
		GameVariables.magazen = 1;
		Do("click " + Player + " OnFire", "click UIManager OnPause", "wait 1");
		// The magazine is refilled during the pause, but bulletes0 stays hidden until play resumes
		// and 0.6 s pass.
		Assert.Equal(8, GameVariables.magazen);
		Assert.False(Active("bulletes0"));
		Do("click UIManager OnResume", "wait 0.6");
		Assert.True(Active("bulletes0"));
	}

	[Fact]
	public void Start_WritesThePrefsWhenTheInputEnds()
	{
		File.WriteAllLines(prefs, new[] { "int coin=1000" });
		// Main reads commands from standard input until it ends, then saves the prefs file.
		Console.SetIn(new StringReader("click mainMenu Play\nclick CameraSwitcher1 SwitchRight\nclick CameraSwitcher1 OnBuy\n"));
		Program.Main(new[] { prefs });
		Assert.Contains("string char01agent=unlocked", File.ReadAllLines(prefs));
	}

	[Fact]
	public void RemovedAds_AreNeitherLoadedNorShown()
	{
		Launch("int remove=1");
		Assert.False(Active("removeadds"));
		Do("click mainMenu Play", "click CameraSwitcher1 PlayButton", "click CameraSwitcher1 BackButton");
		// Nothing below may create, load or show an ad when remove is 1.
		Do("click mainMenu Play", "click CameraSwitcher1 PlayButton", "click UI_LevelManager_Templete3 OnSelect", "click carselection LoadLevel 4");
		Do("click UIManager OnRestart", "click UIButtonHelper Load_Level 5");
		Assert.False(Active("removeads"));
		Do("click gameendhandler OnNext");
		Assert.Equal("LevelSelection", Application.loadedLevelName);
		Assert.DoesNotContain("ads: interstitial", Output);
		Assert.DoesNotContain("created", Output);
		Assert.DoesNotContain("ads: banner shown", Output);
	}
}

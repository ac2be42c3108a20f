/*
 * Drives the game through the Play base class and checks the log lines, saved prefs, loaded scenes
 * and object states that the ads and analytics calls, the template menus, the button helpers, the
 * game manager, the game constants and the debug keys produce. Each test calls Launch first. Some
 * pass pref lines in the same "int key=value" or "string key=value" form that PlayerPrefs.Lines
 * writes and PlayerPrefs.Load reads. The tests then issue commands through Do and assert on
 * Output, Application.loadedLevelName and object activity.
 */
using UnityEngine;
using Xunit;

public class Calls : Play
{
	[Fact]
	public void Ads()
	{
		Launch();
		MoPubAds.initBanner("other", MoPubAdPosition.TopLeft);
		MoPubAds.hideBanner(true);
		MoPubAds.setBannerKeywords("western");
		MoPubAds.destroyAd("7");
		MoPubAds.showAd("unit", "7");
		MoPubAds.loadAd("unit", "7");
		// With three shows at location 7 and one load between them, the test expects one show and
		// two reports that nothing is loaded. A loaded interstitial therefore serves a single
		// show.
		MoPubAds.showAd("unit", "7");
		MoPubAds.showAd("unit", "7");
		MoPubAds.loadAd("unit", "8");
		// Destroying the ad loaded at location 8 before showing it makes the show report that
		// nothing is loaded.
		MoPubAds.destroyAd("8");
		MoPubAds.showAd("unit", "8");
		MoPubAds.reportApplicationOpen();
		MoPubAds.showLogs(true);
		MoPubAds.destroyBanner();
		Assert.Equal(0, Count("ads: banner other created"));
		Assert.Contains("ads: banner hidden", Output);
		Assert.Contains("ads: banner keywords western", Output);
		Assert.Equal(1, Count("ads: interstitial unit shown at location 7"));
		Assert.Equal(2, Count("ads: no interstitial loaded at location 7"));
		Assert.Contains("ads: no interstitial loaded at location 8", Output);
		Assert.Contains("ads: application open reported", Output);
		Assert.Contains("ads: logs on", Output);
		Assert.Contains("ads: banner destroyed", Output);
	}

	[Fact]
	public void Analytics()
	{
		Launch();
		Assert.Contains("flurry: session started with YOUR_FLURRY_API_KEY", Output);
		Assert.Contains("google analytics: session started", Output);
		Assert.Contains("google analytics: screen Main_Menu", Output);
		// Moving from the menu to vehicle selection, on to level selection and back twice is
		// expected to log two Vehicle_Selection and two Main_Menu screens. The session start is
		// still logged only once.
		Do("click mainMenu Play", "click CameraSwitcher1 PlayButton", "click UI_LevelManager_Templete3 OnBack", "click CameraSwitcher1 BackButton");
		Assert.Equal(2, Count("google analytics: screen Vehicle_Selection"));
		Assert.Contains("google analytics: screen Level_Selection", Output);
		Assert.Equal(2, Count("google analytics: screen Main_Menu"));
		Assert.Equal(1, Count("google analytics: session started"));
		Do("pick dd 3", "pick dd 0");
		Assert.Contains("google analytics: event Event_TEST_CAT/Event_TEST_ACTION/InAppPurchased 1", Output);
		Assert.Contains("Logging Event: VehicleSelected", Output);
		AGameUtils.LogAnalyticEvent("LevelWon");
		Assert.Contains("flurry: event LevelWon", Output);
		Engine.Reset();
		// After Engine.Reset, sending an event is expected to leave an object named
		// _googleAnalytics. The implicit bool of Object is true only for a live, not destroyed
		// object.
		GoogleAnalytics.instance.SendEvent(GameAnalytics_Events.LevelEnded);
		Assert.True(Obj("_googleAnalytics"));
	}

	[Fact]
	public void TemplateMenus()
	{
		Launch();
		// Key 7 is expected to open the scene whose buttons load the template menus. FreeDriveMode
		// then leads to GamePlay.
		Do("key 7", "click UIButtonHelper Load_Level 6", "click UI_Manager FreeDriveMode");
		Assert.Equal("GamePlay", Application.loadedLevelName);
		Do("click UIManager OnHome", "key 7", "click UIButtonHelper Load_Level 7", "key Escape");
		Assert.True(Active("exitDialog"));
		Do("click UI_Manager MoreApps");
		Assert.Contains("phone: opens market://search?q=pub:Example+Game+Publisher", Output);
		Do("click UI_Manager PlayButton_MainMenu");
		Assert.Equal("ModeSelection", Application.loadedLevelName);
		Do("click UI_Manager ModeSelection_Back");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Do("click UI_Manager CareerMode");
		Assert.Equal("LevelSelection", Application.loadedLevelName);
	}

	[Fact]
	public void ButtonHelpers()
	{
		// LevelNo starts at 4, so LoadNext_Level below is expected to raise it to 5 and show
		// objectives4.
		Launch("int LevelNo=4");
		Do("key 7");
		// Only the output from the summery scene load onward is searched, so the banner must be
		// hidden by that scene and not earlier.
		Assert.Contains("ads: banner hidden", Output.Substring(Output.IndexOf("scene: summery")));
		Do("click UIButtonHelper Rate_Us Rate_us_dialogue GameOver_Dilogue");
		Assert.Equal("rated", PlayerPrefs.GetString("rateUs"));
		Assert.True(Active("GameOver_Dilogue"));
		Assert.False(Active("Rate_us_dialogue"));
		Do("click UIButtonHelper RateUs", "click UIButtonHelper More_Apps", "click UIButtonHelper feedBack");
		Assert.Contains("phone: opens https://play.google.com/store/apps/details?id=com.example.cowboy.gang.shooting&hl=en", Output);
		Assert.Contains("phone: opens market://search?q=pub:Example+Game+Publisher", Output);
		Assert.Contains("phone: com.oas.emailcompose.EmailActivity.instance().sendEmail(", Output);
		Do("click UIButtonHelper Exit_No Exit_Dilougue", "click UIButtonHelper Toggle_GameObject_ActiveState Exit_Dilougue");
		Assert.True(Active("Exit_Dilougue"));
		Do("click UIButtonHelper SetActive_False Exit_Dilougue");
		Assert.False(Active("Exit_Dilougue"));
		// The panel is taken before the restart. It stays active as the old object, while the
		// reloaded scene's own "loading" object starts inactive.
		var panel = Obj("loading");
		Do("click UIButtonHelper SetActive_True Exit_Dilougue", "click UIButtonHelper Restart_Level loading");
		Assert.True(panel.activeSelf);
		Assert.Equal(2, Count("scene: summery"));
		Assert.False(Active("loading"));
		Do("click UIButtonHelper LoadNext_Level 4");
		Assert.Equal(5, PlayerPrefs.GetInt("LevelNo"));
		Assert.True(Active("objectives4"));
		// With LevelNo at 10, the next level is expected to wrap to objectives0.
		PlayerPrefs.SetInt("LevelNo", 10);
		Do("click UIManager OnRestart", "click UIButtonHelper LoadNext_Level 4");
		Assert.True(Active("objectives0"));
		Do("click UIManager OnRestart", "click UIButtonHelper Exit_Yes");
		Assert.True(Engine.Quit);
	}

	[Fact]
	public void GameManagerAcrossScenes()
	{
		// The stored count of 4 is raised to 5 at launch, both in prefs and on the manager.
		Launch("int gamecountkey=4");
		var manager = GameManager.instance;
		Assert.Equal(5, PlayerPrefs.GetInt("gamecountkey"));
		Assert.Equal(5, manager.GameCounter);
		Assert.Equal(GameOverState.None, manager.gameOverState);
		Do("click mainMenu Play");
		// The same instance survives the scene change.
		Assert.Same(manager, GameManager.instance);
		manager.Rateus();
		manager.LevelCompleted();
		Assert.Equal("true", PlayerPrefs.GetString("Rateuskey"));
		Assert.Equal(2, manager.LevelNumber);
	}

	[Fact]
	public void GameConstantFlags()
	{
		// Setting "unlocked" to 1 disables the restore button, and setting it to 0 enables it
		// again.
		Launch("int removeads=1", "int unlocked=1");
		GameConstants.isGameOver = GameConstants.isCrashed = GameConstants.isGamePaused = GameConstants.isMissionFailed = true;
		GameConstants.totalCoins = 9;
		GameConstants.Reset();
		Assert.False(GameConstants.isGameOver || GameConstants.isCrashed || GameConstants.isGamePaused || GameConstants.isMissionFailed);
		Assert.Equal(0, GameConstants.totalCoins);
		Assert.True(GameConstants.isRestoreButtonDisabled());
		PlayerPrefs.SetInt("unlocked", 0);
		Assert.False(GameConstants.isRestoreButtonDisabled());
		GameConstants.DisableAds();
		// DisableAds stores its flag under the prefixed key, not under "removeads".
		Assert.Equal(1, PlayerPrefs.GetInt("example.bcsim.removeads"));
		Assert.False(GameConstants.isAdsEnabled);
	}

	[Fact]
	public void DebugKeys()
	{
		// Key i is matched to Scenes.BuildList[i]. Key 0 is expected to add two loads of the first
		// scene and every other key one.
		string[] keys = { "0", "9", "8", "7", "6", "5" };
		for (int i = 0; i < keys.Length; i++)
		{
			int loads = Count("scene: " + Scenes.BuildList[i]);
			Launch();
			Do("key " + keys[i]);
			Assert.Equal(Scenes.BuildList[i], Application.loadedLevelName);
			Assert.Equal(loads + (i == 0 ? 2 : 1), Count("scene: " + Scenes.BuildList[i]));
		}
	}
}

/*
 * Drives the menu screens end to end through the Play harness. Each test launches with chosen
 * PlayerPrefs lines and sends click and key commands. It then checks which objects are active, UI
 * text, stored prefs, the loaded scene and lines the game printed. The tests cover the main menu,
 * picking and buying characters with coins or through the store, level choice in all three
 * level-manager templates, and the car-selection briefing. Every test starts from a fresh launch,
 * so state only carries along one test's own command sequence.
 */
using System.IO;
using System.Linq;
using Soomla;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Menus : Play
{
	[Fact]
	public void MainMenu()
	{
		// No pref lines means an empty prefs file, so every pref starts at its default.
		Launch();
		Assert.Contains("ads: banner YOUR_BANNER_AD_UNIT_ID created at TopLeft", Output);
		Assert.Contains("ads: interstitial YOUR_SELECTION_INTERSTITIAL_AD_UNIT_ID loaded at location 2", Output);
		Assert.True(Active("removeadds"));
		// Escape after OnMore is what brings up exitdialog, checked two lines down.
		Do("click mainMenu OnMore", "key Escape");
		Assert.Contains("phone: opens market://search?q=pub:Example+Game+Publisher", Output);
		Assert.True(Active("exitdialog"));
		Do("click mainMenu OnNo");
		Assert.False(Active("exitdialog"));
		Do("click mainMenu Play");
		Assert.Equal("charecterselection", Application.loadedLevelName);
		// Returning from character selection must not build a second banner, so the creation line
		// is counted exactly once before OnYes quits.
		Do("click CameraSwitcher1 BackButton", "click mainMenu OnYes");
		Assert.Equal(1, Count("ads: banner YOUR_BANNER_AD_UNIT_ID created"));
		Assert.True(Engine.Quit);
	}

	[Fact]
	public void CharacterSelection()
	{
		// char02agent is pre-unlocked so a later second SwitchRight lands on a playable character.
		Launch("string char02agent=unlocked");
		// One SwitchRight from the default character moves to char01agent, which is locked with no
		// prefs.
		Do("click mainMenu Play", "click CameraSwitcher1 SwitchRight");
		Assert.True(Active("char01agent"));
		Assert.False(Active("HorseRider Controller Humanoid"));
		Assert.True(Active("buybutton") && Active("unlockbutton") && Active("Locks0"));
		// Playing a locked character opens lockedDialog and shows the selection interstitial
		// instead of moving on.
		Do("click CameraSwitcher1 PlayButton");
		Assert.True(Active("lockedDialog"));
		Assert.Contains("ads: interstitial YOUR_SELECTION_INTERSTITIAL_AD_UNIT_ID shown at location 2", Output);
		Do("click CameraSwitcher1 OnOklocked", "click CameraSwitcher1 SwitchRight");
		Assert.False(Active("lockedDialog") || Active("buybutton") || Active("unlockbutton") || Active("Locks1"));
		// An unlocked character's price label reads 0.
		Assert.Equal("0", Text("prices2"));
		// Two SwitchLeft from char02agent go back to the first character, HorseRider Controller
		// Humanoid.
		Do("click CameraSwitcher1 SwitchLeft", "click CameraSwitcher1 SwitchLeft");
		Assert.True(Active("HorseRider Controller Humanoid"));
		Do("click CameraSwitcher1 SwitchRight", "click CameraSwitcher1 SwitchRight", "click CameraSwitcher1 PlayButton");
		// Truck records the chosen character's name for later scenes.
		Assert.Equal("char02agent", PlayerPrefs.GetString("Truck"));
		Assert.Equal("LevelSelection", Application.loadedLevelName);
		Do("click UI_LevelManager_Templete3 OnBack", "click CameraSwitcher1 BackButton");
		Assert.Equal("MainScreen", Application.loadedLevelName);
	}

	[Fact]
	public void BuyWithCoins()
	{
		// char01agent costs 300 here: 1000 coins drop to 700 after one OnBuy.
		Launch("int coin=1000");
		Do("click mainMenu Play", "click CameraSwitcher1 SwitchRight", "click CameraSwitcher1 OnBuy");
		Assert.Equal(700, PlayerPrefs.GetInt("coin"));
		Assert.Equal("unlocked", PlayerPrefs.GetString("char01agent"));
		Assert.Equal("700", Text("coins"));
		Assert.True(Active("Purchase"));
		Assert.False(Active("Locks0"));
		// Two more rights reach the third character; with 700 coins that purchase fails, leaves
		// the coins and keeps Locks2 on.
		Do("click CameraSwitcher1 OnOkpurchase", "click CameraSwitcher1 SwitchRight", "click CameraSwitcher1 SwitchRight", "click CameraSwitcher1 OnBuy");
		Assert.True(Active("fail"));
		Assert.Equal(700, PlayerPrefs.GetInt("coin"));
		Assert.True(Active("Locks2"));
		// OnUpgradeAll unlocks all four characters and hides both the upgrade and buy buttons.
		Do("click CameraSwitcher1 OnOkfail", "click CameraSwitcher1 OnUpgradeAll");
		Assert.False(Active("fail") || Active("upgradebutton") || Active("buybutton"));
		Assert.All(new[] { "char01agent", "char02agent", "char03agent", "char04agent" }, c => Assert.Equal("unlocked", PlayerPrefs.GetString(c)));
		Assert.All(Enumerable.Range(0, 4), i => Assert.False(Active("Locks" + i)));
		// Escape then OnYes quits, and only then are the prefs written back to the file read
		// below.
		Do("click CameraSwitcher1 BackButton", "key Escape", "click mainMenu OnYes");
		Assert.Contains("string char04agent=unlocked", File.ReadAllLines(prefs));
	}

	[Fact]
	public void InAppPurchase()
	{
		Launch();
		// Market.Answer is reset to null by the base constructor, so the store reports the
		// purchase unpaid and nothing unlocks.
		Do("click mainMenu Play", "click CameraSwitcher1 SwitchRight", "click CameraSwitcher1 OnUnlockNow");
		Assert.Contains("store: the market answers unpaid for char01agent", Output);
		Assert.NotEqual("unlocked", PlayerPrefs.GetString("char01agent"));
		Assert.True(Active("Locks0"));
		Do("click CameraSwitcher1 BackButton", "click mainMenu Play", "click InAppTestingScript buttonClicked");
		// Reopening character selection and pressing buttonClicked still lists the store goods
		// once, so store setup is not repeated.
		Assert.Equal(1, Count("store: 9 goods"));
		Assert.Contains("Button Clicked", Output);

		string heard = null;
		// The listener captures the id the store reports on each successful purchase.
		Get<InAppStore>("InAppStore").OnSuccessfullPurchaseListener += id => heard = id;
		// From here the market accepts every item as paid.
		Market.Answer = item => true;
		Do("click CameraSwitcher1 SwitchRight", "click CameraSwitcher1 OnUnlockNow");
		Assert.Equal("char01agent", heard);
		Assert.Equal("0", Text("prices1"));
		Assert.NotEqual("0", Text("prices0"));
		Assert.Equal("unlocked", PlayerPrefs.GetString("char01agent"));
		Assert.False(Active("Locks0"));
		// Coins start from the default, so the 3000 pack shows exactly 3000.
		Do("click InAppStore purchaseInApp cowboy_coins3000");
		Assert.Equal("3000", Text("coins"));
		Do("click InAppStore purchaseInApp cowboy_remove");
		Assert.Equal(1, PlayerPrefs.GetInt("remove"));
		Assert.False(Active("removeabutton"));
		// The full upgrade unlocks the last character, removes the banner, and reports its own
		// product id rather than a character name.
		Do("click InAppStore purchaseInApp cowboy_fullupgrade");
		Assert.Equal("unlocked", PlayerPrefs.GetString("char04agent"));
		Assert.Equal("0", Text("prices3"));
		Assert.Contains("ads: banner destroyed", Output);
		Assert.Equal("cowboy_fullupgrade", heard);
	}

	[Fact]
	public void LevelSelection()
	{
		// UnLockedLevels=2 leaves Level1 and Level2 open and Level3 locked; Locked reads the
		// button's first child.
		Launch("int coin=250", "int UnLockedLevels=2");
		Do("click mainMenu Play", "click CameraSwitcher1 PlayButton");
		Assert.Equal("250", Text("coins"));
		Assert.False(Locked("Level1") || Locked("Level2"));
		Assert.True(Locked("Level3"));
		// Each level shows its own objective text; popUps1 appears for Level2 and is hidden again
		// for Level3.
		Do("click UI_LevelManager_Templete3 selectLevel Level2");
		Assert.Equal("Hello This is level two objectives", Text("Level_Obj_Text"));
		Assert.True(Active("popUps1"));
		Do("click UI_LevelManager_Templete3 selectLevel Level3");
		Assert.False(Active("popUps1"));
		Assert.Equal("Hello This is level three objectives", Text("Level_Obj_Text"));
		Do("click UI_LevelManager_Templete3 OnSelect");
		Assert.True(Active("lockedDialog"));
		Do("click UI_LevelManager_Templete3 OnOK");
		Assert.False(Active("lockedDialog"));
		// Choosing an open level loads the summery scene and stores its number in LevelNo.
		Do("click UI_LevelManager_Templete3 selectLevel Level2", "click UI_LevelManager_Templete3 OnSelect");
		Assert.Equal("summery", Application.loadedLevelName);
		Assert.Equal(2, PlayerPrefs.GetInt("LevelNo"));
	}

	[Fact]
	public void LevelTemplates()
	{
		Launch("int UnLockedLevels=3");
		Do("click mainMenu Play", "click CameraSwitcher1 PlayButton");
		Assert.False(Locked("T1_Level3"));
		Assert.True(Locked("T1_Level4"));
		// Three steps forward in template 2 reach the locked fourth level, whose display sprite is
		// NormalImages3.
		Do("click UI_LevelManager_Templete2 OnForward", "click UI_LevelManager_Templete2 OnForward", "click UI_LevelManager_Templete2 OnForward");
		Assert.True(Get<Image>("Level_Locked").enabled);
		Assert.Equal("NormalImages3", Get<Image>("T2_Level_Image_Display").sprite.name);
		Do("click UI_LevelManager_Templete2 OnSelect");
		Assert.True(Active("T2_lockedDialog"));
		// One step back lands on an open level, so the lock image turns off.
		Do("click UI_LevelManager_Templete2 OnOK", "click UI_LevelManager_Templete2 OnBackward");
		Assert.False(Get<Image>("Level_Locked").enabled);
		// Picking locked T1_Level5 opens the locked panel and does not store 5 as LevelNo.
		Do("click UI_LevelManager_Templete1 GetlevelSetImage T1_Level5");
		Assert.True(Active("T1_lockedPanel"));
		Assert.Equal(3, PlayerPrefs.GetInt("LevelNo"));
		// An open pick gives only that button the pressed sprite, leaves the others normal and
		// sets LevelNo to 2.
		Do("click UI_LevelManager_Templete1 OnOK", "click UI_LevelManager_Templete1 GetlevelSetImage T1_Level2");
		Assert.False(Active("T1_lockedPanel"));
		Assert.Equal("PressedImages1", Get<Image>("T1_Level2").sprite.name);
		Assert.Equal("NormalImages0", Get<Image>("T1_Level1").sprite.name);
		Assert.Equal(2, PlayerPrefs.GetInt("LevelNo"));
		Do("click UI_LevelManager_Templete1 OnPlay");
		Assert.Equal("GamePlay", Application.loadedLevelName);
		// After OnHome and key 8, template 2's OnSelect works again and reloads GamePlay.
		Do("click UIManager OnHome", "key 8", "click UI_LevelManager_Templete2 OnSelect");
		Assert.Equal("GamePlay", Application.loadedLevelName);
		Do("click UIManager OnHome", "key 8", "click UI_LevelManager_Templete2 OnBack");
		Assert.Equal("charecterselection", Application.loadedLevelName);
		Do("click CameraSwitcher1 PlayButton", "click UI_LevelManager_Templete1 OnBack");
		Assert.Equal("charecterselection", Application.loadedLevelName);
	}

	[Fact]
	public void Briefing()
	{
		Launch();
		// Key 7 opens car selection, where carindex starts at 1.
		Do("key 7");
		Assert.Equal(1, PlayerPrefs.GetInt("carindex"));
		// Two rights from index 1 end at 2, so the index stops at its upper end instead of going
		// to 3.
		Do("click carselection car_selection_right", "click carselection car_selection_right");
		Assert.True(Active("car2"));
		Assert.False(Active("car1"));
		Assert.Equal(2, PlayerPrefs.GetInt("carindex"));
		Do("click carselection car_selection_left");
		Assert.True(Active("car1"));
		Assert.Equal(1, PlayerPrefs.GetInt("carindex"));
		// LoadLevel plays the click sound and loads GamePlay; Load_Level 5 below loads gameend.
		Do("click carselection LoadLevel 4");
		Assert.Contains("audio: asCLick", Output);
		Assert.Equal("GamePlay", Application.loadedLevelName);
		Do("click UIManager OnHome", "key 7", "click UIButtonHelper Load_Level 5");
		Assert.Equal("gameend", Application.loadedLevelName);
	}
}

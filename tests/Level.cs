/*
 * Plays single levels of the game scene and checks level setup from prefs, pistol and rifle fire,
 * enemies and kills, the ways a mission ends, player health, the HUD, the horse, touch aiming,
 * bullets, the animation scripts and the end screen. Each test starts with PlayLevel and then
 * moves time, touches, keys, collisions, triggers and animator states through Do commands. Results
 * are read from GameVariables, prefs, object activity, animator parameters and the log. Down and
 * Kill take enemies out in counts, and the tests check what each count unlocks or ends.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;
using Xunit;

public class Level : Play
{
	/// <summary>
	/// The quotes keep this name, which contains spaces, as a single argument in Do commands.
	/// </summary>
	const string Player = "\"Rider Controller Humanoid\"";

	[Fact]
	public void LevelSetup()
	{
		// With level 3 chosen, the index-2 objectives, level objects and spawn points are expected
		// to be active. The character unlocked by the string pref gives the index-2 model, avatar
		// and tag.
		PlayLevel(3, 2, "string char02agent=unlocked");
		Assert.True(Active("objectives2") && Active("Levels2"));
		Assert.False(Active("objectives0") || Active("Levels0"));
		Assert.Equal(Obj("points2").transform.position, Obj("Rider Controller Humanoid").transform.position);
		Assert.Equal(Obj("Horsepoints1").transform.position, Obj("Horse").transform.position);
		Assert.Equal("0/8", Text("killed"));
		Assert.Equal(8, GameVariables.magazen);
		var ui = Get<UIManager>("UIManager");
		Assert.Same(ui.level3_friends, ui.array);
		Assert.True(Active("charecters2"));
		Assert.Equal("avatars2", Get<Animator>("Rider Controller Humanoid").avatar.name);
		Assert.Equal("Player2", Obj("Rider Controller Humanoid").tag);
	}

	[Fact]
	public void Shooting()
	{
		PlayLevel(1);
		// A single pistol shot is expected to set both animator triggers, turn the crosshair red,
		// take the magazine from 8 to 7 and hide the seventh bullet icon. The shot leaves Enemy1
		// at 50 health.
		Do("click UIManager OnSwitchWeapon", "click UIManager OnFire", "click " + Player + " OnFire");
		var animator = Get<Animator>("Rider Controller Humanoid");
		Assert.True(animator.parameters.ContainsKey("Shoot") && animator.parameters.ContainsKey("shoot"));
		Assert.Equal("red", Get<SpriteRenderer>("crosair").sprite.name);
		Assert.Equal(7, GameVariables.magazen);
		Assert.False(Active("bulletes7"));
		Assert.Equal(50, Get<EnemyHealth>("Enemy1").Health);
		Do("click UIManager OnReload");
		Assert.Equal(8, GameVariables.magazen);
		Assert.True(Active("bulletes7"));

		// Dragging the aim 50 pixels turns the crosshair green. Firing and then dragging back is
		// expected to hit the civilian rather than Enemy1.
		Do("wait 0.3", "touch 960 800 50 0", "wait 0.1");
		Assert.Equal("green", Get<SpriteRenderer>("crosair").sprite.name);
		Do("click " + Player + " OnFire", "touch 960 800 -50 0", "wait 0.5");
		Assert.Contains("civilian: stops walking", Output);
		Assert.True(Get<Animator>("civilian").parameters.ContainsKey("death"));
		Assert.False(Get<BoxCollider>("civilian").enabled);
		Assert.False(Get<Animator>("Enemy1").parameters.ContainsKey("death"));
		// Killing the civilian costs the player 10 health, from 100 to 90.
		Assert.Equal(90, Get<Health>("Rider Controller Humanoid").health);

		int bullets = Engine.Objects.Count(g => g.name == "PlayerBullet(Clone)");
		// Two rifle shots in a row spawn only one bullet. After 0.3 seconds a third shot spawns a
		// second one, so the rifle has a cooldown between shots.
		Do("click UIManager OnSwith", "click " + Player + " OnFire_rifel", "click " + Player + " OnFire_rifel");
		Assert.True(Active("rifel") && Active("fire_rifel"));
		Assert.Equal(bullets + 1, Engine.Objects.Count(g => g.name == "PlayerBullet(Clone)"));
		Do("wait 0.3", "click " + Player + " OnFire_rifel");
		Assert.Equal(bullets + 2, Engine.Objects.Count(g => g.name == "PlayerBullet(Clone)"));
	}

	[Fact]
	public void Enemies()
	{
		PlayLevel(1);
		Assert.Contains("Enemy1: stops walking", Output);
		Assert.Equal(true, Get<Animator>("Enemy6").parameters["pistalshoot"]);
		var bullet = Obj("EnemyBullet(Clone)");
		// The enemy bullet's force points along negative z.
		Assert.True(bullet.GetComponent<Rigidbody>().force.z < 0);
		int shots = Count("audio: Terrain");
		Do("wait 1.1");
		// During 1.1 seconds the six enemies are expected to log six more shots.
		Assert.Equal(shots + 6, Count("audio: Terrain"));
		Do("collide EnemyBullet(Clone) " + Player);
		// One enemy bullet takes the player from 100 to 94 health.
		Assert.Equal(94, Get<Health>("Rider Controller Humanoid").health);

		Down(1);
		// A downed enemy stops firing, loses its collider and map spot, and pays 15 coins at once.
		// Its death animation waits about one second, and the coin total stays at 15 after it
		// plays.
		Assert.False(Get<EnemyFiring>("Enemy1").enabled || Get<BoxCollider>("Enemy1").enabled);
		Assert.False(Obj("Enemy1").transform.FindChild("Map_spot").gameObject.activeSelf);
		Assert.Equal(15, GameVariables.LevelCoins);
		Assert.False(Get<Animator>("Enemy1").parameters.ContainsKey("death"));
		Do("wait 1");
		Assert.True(Get<Animator>("Enemy1").parameters.ContainsKey("death"));
		Assert.Contains("animation: points", Output);
		// Five enemies remain in objective slot 1 after one of six is down.
		Assert.Equal(5, GameVariables.objectives[1]);
		Assert.Equal(15, GameVariables.LevelCoins);
	}

	[Fact]
	public void MissionCompletion()
	{
		PlayLevel(1);
		// In level 1, taking out all six enemies ends the mission as complete.
		Kill(6);
		Assert.Equal("gameend", Application.loadedLevelName);
		Assert.Equal(GameVariables.gamestatus.levelcomplete, GameVariables.status);

		PlayLevel(6);
		// In level 6, reaching the destination before the kills does not finish the level. After
		// the five kills the destination is shown again, and a second trigger ends it.
		Do("trigger Horse DestinationSpots1");
		Kill(6);
		Assert.Equal("5/5", Text("killed"));
		Assert.True(Active("DestinationSpots1"));
		Assert.Equal("GamePlay", Application.loadedLevelName);
		Do("trigger Horse DestinationSpots1");
		Assert.Equal("gameend", Application.loadedLevelName);

		PlayLevel(2);
		// The friends button is expected only after the fifth enemy goes down.
		Down(4);
		Assert.False(Active("friendButton"));
		Down(5);
		Assert.True(Active("friendButton"));
		Do("click UIManager OnFriends");
		Assert.True(Active("friends0") && Active("friends1"));
		Assert.False(Get<UIManager>("UIManager").cowboy.activeSelf);
		Assert.Same(Obj("friends0").transform.GetChild(0), Get<SmoothFollow>("freelookcamera").target);
		// Calling friends follows the first friend in slow motion at half speed. The level ends
		// between 7.5 and 8.1 seconds later.
		Assert.Equal(0.5f, Time.timeScale);
		Do("wait 7.5");
		Assert.Equal("GamePlay", Application.loadedLevelName);
		Do("wait 0.6");
		Assert.Equal("gameend", Application.loadedLevelName);

		PlayLevel(10);
		// In level 10, four downs are needed before the next wave and its animation appear.
		Down(3);
		Assert.False(Active("Level10") || Active("Enemy5"));
		Down(4);
		Assert.True(Active("Level10") && Active("level10Animation") && Active("Enemy11"));
	}

	[Fact]
	public void PlayerHealth()
	{
		PlayLevel(1);
		Do("collide EnemyBullet(Clone) " + Player);
		// The health bar's x scale tracks health out of 100, so 94 health gives 0.94.
		Assert.Equal(0.94f, Obj("healthbar").transform.localScale.x, 3);
		Get<Health>("Rider Controller Humanoid").health = 6;
		// With 6 health, one more 6-point hit ends the game on the failure screen.
		Do("collide EnemyBullet(Clone) " + Player);
		Assert.Equal("gameend", Application.loadedLevelName);
		Assert.True(Active("gameover"));
		Assert.False(Active("gamecomplete"));
	}

	[Fact]
	public void Hud()
	{
		PlayLevel(1);
		Do("click UIManager OnPlay");
		Assert.False(Active("objectivedialog"));
		Down(2);
		Assert.Equal("2/6", Text("killed"));
		// Two downs at 15 coins each show 30.
		Assert.Equal("30", Text("Levelcoins"));
		Do("click UIManager OnSwitchWeapon");
		Assert.True(Active("touchpanel") && Active("crosair") && Active("gun") && Active("firebutton"));
		Assert.False(Get<Image>("jostick").enabled);
		// Aiming narrows the camera's field of view to 30, and leaving aim sets it to 42.
		Assert.Equal(30, Get<Camera>("AimCamera").fieldOfView);
		Do("click UIManager OnSwith", "click UIManager OnSwith");
		Assert.True(Active("gun") && !Active("rifel"));
		Do("click UIManager OnSwitchWeapon");
		Assert.False(Active("touchpanel") || Active("crosair"));
		Assert.Equal(42, Get<Camera>("AimCamera").fieldOfView);
		Do("click UIManager OnPause");
		Assert.True(Active("PauseDialoge"));
		// Pausing sets timeScale to 0 and resuming sets it back to 1.
		Assert.Equal(0, Time.timeScale);
		Do("click UIManager OnResume");
		Assert.Equal(1, Time.timeScale);
		Do("click UIManager OnRestart");
		Assert.Equal("summery", Application.loadedLevelName);
		// Restarting shows the gameplay-end interstitial, and going home shows it a second time.
		Assert.Contains("ads: interstitial YOUR_GAMEPLAY_END_INTERSTITIAL_AD_UNIT_ID shown at location 3", Output);
		Do("click carselection LoadLevel 4", "click UIManager OnHome");
		Assert.Equal("MainScreen", Application.loadedLevelName);
		Assert.Equal(2, Count("interstitial YOUR_GAMEPLAY_END_INTERSTITIAL_AD_UNIT_ID shown"));
	}

	[Fact]
	public void Horse()
	{
		PlayLevel(2);
		Do("trigger " + Player + " Horse");
		// Reaching the horse hides the joystick and run button and shows the mount button with its
		// animation.
		Assert.False(Get<Image>("jostick").enabled || Get<Image>("joystickbackground").enabled || Active("horserun"));
		Assert.True(Active("mountbutton") && GameVariables.horseReached);
		Assert.Contains("animation: mountbutton", Output);
		var rider = Get<RiderControllerMounted>("Rider Controller Humanoid");
		Do("state " + Player + " enter Mounting");
		// Mounting turns on at the Mounting state's entry, survives its exit, and is turned off
		// only when the Unmounting state exits.
		Assert.True(rider.mounted);
		Do("state " + Player + " exit Mounting");
		Assert.True(rider.mounted);
		Do("state " + Player + " exit Unmounting");
		Assert.False(rider.mounted);
	}

	[Fact]
	public void TouchCamera()
	{
		PlayLevel(1);
		Do("touch 960 800 10 5");
		// A drag of 10 across and 5 up turns the camera 6 degrees about y and -3 about x, so each
		// pixel gives 0.6 degrees with vertical drags inverted.
		Assert.Equal(new Vector3(-3, 6, 0), Get<TouchInput>("AimCamera").transform.localEulerAngles);
		// A touch at height 300 leaves the angles as they were.
		Do("touch 960 300 10 5");
		Assert.Equal(new Vector3(-3, 6, 0), Obj("AimCamera").transform.localEulerAngles);
		Do("touch 960 800 0 100");
		// A 100-pixel drag would add -60 degrees. Instead the aim camera stops at -12 and the
		// second camera at -5. The reverse drag stops at 3 and 0.
		Assert.Equal(-12, Obj("AimCamera").transform.localEulerAngles.x);
		Assert.Equal(-5, Obj("SecondCamera").transform.localEulerAngles.x);
		Do("touch 960 800 0 -100");
		Assert.Equal(3, Obj("AimCamera").transform.localEulerAngles.x);
		Assert.Equal(0, Obj("SecondCamera").transform.localEulerAngles.x);
	}

	[Fact]
	public void Bullets()
	{
		PlayLevel(1);
		Do("click " + Player + " OnFire_rifel", "collide PlayerBullet(Clone) civilian");
		Assert.True(Get<Animator>("civilian").parameters.ContainsKey("death"));
		Assert.False(Get<BoxCollider>("civilian").enabled);
		Assert.Equal(90, Get<Health>("Rider Controller Humanoid").health);
		// A player bullet is gone after its hit.
		Assert.Null(Obj("PlayerBullet(Clone)"));
		Do("wait 0.3", "click " + Player + " OnFire_rifel", "collide PlayerBullet(Clone) civilian");
		// A second hit on the already dead civilian costs no more health.
		Assert.Equal(90, Get<Health>("Rider Controller Humanoid").health);
		Do("wait 0.3", "click " + Player + " OnFire_rifel", "collide PlayerBullet(Clone) Drum");
		Assert.True(Obj("Drum").transform.FindChild("Flame").gameObject.activeSelf);
		Assert.False(Get<BoxCollider>("Drum").enabled);
		Do("collide EnemyBullet(Clone) " + Player);
		var impact = Obj("Rider Controller Humanoid").transform.FindChild("impactFlesh").gameObject;
		Assert.True(impact.activeSelf);
		Do("wait 0.6");
		// The flesh impact on the player shows after a hit and hides within 0.6 seconds.
		Assert.False(impact.activeSelf);
	}

	[Fact]
	public void AnimationScripts()
	{
		PlayLevel(1);
		var animator = Get<Animator>("Rider Controller Humanoid");
		Assert.Equal(true, Get<Animator>("civilian").parameters["citizenwalk"]);
		Assert.Equal(true, Get<Animator>("walker").parameters["walk"]);
		Do("state " + Player + " enter Idle", "state " + Player + " enter");
		// Entering Idle picks a random idle blend in the range 0 to 4 and an index in the range 1
		// to 4.
		Assert.InRange(animator.GetFloat("Idle"), 0, 4);
		Assert.InRange((int)animator.parameters["IdleIndex"], 1, 4);
		animator.SetFloat("Speed", 1);
		// Exiting with Speed at 1 sets Stand.
		Do("state " + Player + " exit");
		Assert.Equal(true, animator.parameters["Stand"]);
		Do("key UpArrow");
		Assert.Contains("walking", Output);
		Assert.Equal(false, animator.parameters["walk"]);
		Do("key F", "key M", "key Space");
		Assert.True(animator.parameters.ContainsKey("shoot") && animator.parameters.ContainsKey("mount") && animator.parameters.ContainsKey("forward"));
	}

	[Fact]
	public void GameEnd()
	{
		PlayLevel(1, 0, "int coin=100", "int UnLockedLevels=1");
		Kill(6);
		// Winning level 1 unlocks level 2.
		Assert.Equal(2, PlayerPrefs.GetInt("UnLockedLevels"));
		Assert.True(Active("gamecomplete") && Active("nextbutton"));
		Assert.False(Active("rateusdialog") || Active("gameover"));
		Assert.Equal("110", Text("score"));
		Assert.Equal("12", Text("bfired"));
		Assert.Equal("12", Text("hits"));
		Assert.Equal("100%", Text("accuraccy"));
		// The shown and stored coins are the 100 already held plus the level's score of 110,
		// giving 210. Twelve shots and twelve hits give 100% accuracy.
		Assert.Equal("210", Text("coins"));
		Assert.Equal(210, PlayerPrefs.GetInt("coin"));
		Do("click gameendhandler OnReview", "click gameendhandler OnFeedBack", "click gameendhandler OnClose");
		Assert.Contains("phone: opens https://play.google.com/store/apps/details?id=com.example.cowboy.gang.shooting&hl=en", Output);
		Assert.Contains("phone: com.oas.emailcompose.EmailActivity.instance().sendEmail(", Output);
		Do("click gameendhandler OnRestart");
		Assert.Equal("summery", Application.loadedLevelName);
		Do("click UIButtonHelper Load_Level 5", "click gameendhandler OnHome");
		Assert.Equal("MainScreen", Application.loadedLevelName);
		Do("key 5", "click gameendhandler OnNext");
		Assert.Equal("LevelSelection", Application.loadedLevelName);
	}
}

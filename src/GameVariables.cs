/*
 * Shared static game state that lasts for the whole app session across scene loads.
 */
using UnityEngine;

public static class GameVariables  {
	
	public static gamestatus status = gamestatus.gameover;
	/// <summary>
	/// Kill counts per level, indexed by level number with slot 0 unused. EnemyHealth decrements
	/// the entry for the saved LevelNo, and objective_ref keeps the starting counts.
	/// </summary>
	public static int [] objectives = {0,6,5,8,7,10,5,9,6,12,11};
	public static int [] objective_ref = {0,6,5,8,7,10,5,9,6,12,11};

	public static int  Level10=4;
	public static int magazen= 8;
	public static int coins = 0;
	public static int LevelCoins = 0;

	
	public static float BulleteFired =0;
	
	public static float bulletehits =0;

	public static bool horseReached = false;

	public static bool isDestinationSpot = false;

	public static bool isfriend = false;

	public static bool isswitchpressed = true;

	public static int gamecompletecounter = 0;
	
	public enum  gamestatus {levelcomplete, gameover, timeup};
}

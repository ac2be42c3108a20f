using UnityEngine;

public static class GameConstants {

	#region MissionFailure
	public static bool isTimeUp = false;
	public static bool timeUp = false;
	public static bool isGameOver = false;
	public static bool isGamePaused =false;
	public static bool isMissionFailed = false;
	public static bool isCrashed = false;
	public static bool isShowingObjective = false;
	public static int totalCoins = 0;
	public static int mm = 0;
	public static int totalCash = 0;
	public static bool purchasingWeapon = false;
	#endregion


	#region Update application

	public static string  EMAIL_SUBJECT = "Airport Cargo Driver Simulator";
	
	//Play store links
	public static string  PACKAGE_NAME = "com.example.airport.cargo.staff";
	public static string  EMAIL_VERSION = "1.0.1";
	public static string  EMAIL_ID = "support@studio.example";
	public static string  MORE_APPS_URL = "market://search?q=pub:Sample+Games";
	public static string  GameName = string.Empty;
	#endregion

	#region Remove Ads 

	/// <summary>
	/// The remove_ s_ preference_ tag.
	/// Preference Tag for Remove Ads Feature in Game
	/// </summary>
	public static string remove_Ads_Preference_Tag = "showAds";

	/// <summary>
	/// The string_ tag_ fo r_ in a pp_ remove_ ads_ preference.
	/// Defined in SKUDB.xml ( Should be in that format {PackageName} + "."+ {application Specific Code})
	/// </summary>
	public static string string_Tag_For_InApp_Remove_Ads_Preference = "example.bcsim.removeads";

	#endregion



	public static bool isRestoreButtonDisabled() {
		
		if(PlayerPrefs.GetInt("removeads")==1 && PlayerPrefs.GetInt("unlocked")==1){

			return true;
		}
		return false;
	}

	public static bool isFirstRun = true;
	public static bool isFirstTime = true;
	public static bool isAdsEnabled = true;

	public static int gamePlayCount = 1;
	public static int vehicleSelected = 1;
	public static GameMode CurrentGameMode = GameMode.CareerMode;

	public static int ss = 20;
	public static int levelNo = 1;
	public static int levelUnlockedNo = 10;

	//Setting levels
	public static int totalLevels = 15;

	public static void DisableAds()
	{
		PlayerPrefs.SetInt(string_Tag_For_InApp_Remove_Ads_Preference, 1);
		PlayerPrefs.Save();
		
		isAdsEnabled = false;
	}


	//Refresh variables before starting a new game

		public static void Reset()
	{
		
		isGameOver = false;		
		isCrashed = false;
		isGamePaused = false;
		isMissionFailed = false;
		totalCoins = 0;
	}
}

/// <summary>
/// Codes for analytics events and screen views; explicit values keep each code fixed if members are
/// reordered.
/// </summary>
public enum GameAnalytics_Events
{
    VehicleSelected = 0,
    LevelStarted = 1,
    LevelEnded = 2,
    InAppPurchased = 3
}

public enum GameAnalytics_Views
{
    Main_Menu = 0,
    Level_Selection = 1,
    Vehicle_Selection = 2,
    Mode_Selection = 3,
    Game_Play = 4,
    Game_Over = 5
}

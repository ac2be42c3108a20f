/// <summary>
/// Static level settings; UnlockedLevelsAtStart is GameManager's default for the saved
/// unlocked-levels value.
/// </summary>
public class GameConfigurations
{

    public static int TotalLevels = 10;

    public static int UnlockedLevelsAtStart = 1;
}

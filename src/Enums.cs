/// <summary>
/// Enumerations for the game mode and for how a round ended.
/// </summary>
public enum GameMode
{
    FreeMode,
    CareerMode
}

public enum GameOverState
{
	success, 
	fail, 
	timeUp, 
	crashed,
	None
}

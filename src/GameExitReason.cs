/// <summary>
/// Reasons a game ends; NONE is the default zero value.
/// </summary>
public enum GameExitReason
{
	NONE,
	QUIT,
	LEVEL_COMPLETE
}

/// <summary>
/// The events a player scores points for.
/// </summary>
public enum eScore
{
	WIN_BATTLE
}

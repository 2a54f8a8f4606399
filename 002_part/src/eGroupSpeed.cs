/// <summary>
/// How fast a group moves along its path.
/// </summary>
public enum eGroupSpeed
{
	SLOW,
	NORMAL
}

using UnityEngine;

/// <summary>
/// One player: the colour of its groups and flags, and its score.
/// </summary>
public class PlayerControl : MonoBehaviour 
{
	public static int WIN_BATTLE_POINTS = 100;
	
	public Color color;
	public int score;
	
	/// <summary>
	/// Adds what the event is worth plus the given bonus.
	/// </summary>
	public void AddPoints(eScore scoreType, int bonus)
	{
		switch(scoreType)
		{
			case eScore.WIN_BATTLE:
				score += WIN_BATTLE_POINTS + bonus;
				break;
		}
	}
}

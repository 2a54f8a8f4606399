using UnityEngine;

/// <summary>
/// A castle with its garrison, owned by a player or neutral, showing its state on its flag.
/// </summary>
public class Castle : MonoBehaviour 
{
	public static Color BATTLE_COLOR = Color.red;
	public static Color NEUTRAL_COLOR = Color.gray;
	
	public PlayerControl playerControl;	//owner, null for neutral
	public Flag flag;
	
	public bool inBattle;
	
	private int soldierCount;
	
	public int GetSoldierCount()
	{
		return soldierCount;
	}
	
	public void SetSoldierCount(int count)
	{
		soldierCount = count;
	}
	
	public void RemoveSoldier()
	{
		soldierCount--;
	}
	
	public void BattleStart()
	{
		inBattle = true;
		UpdateFlagColor(false);
	}
	
	public void BattleEnd()
	{
		inBattle = false;
		UpdateFlagColor(false);
	}
	
	/// <summary>
	/// The battle colour while in battle, else the owner's colour (neutral without one); ownerColor
	/// shows the owner's colour even in battle.
	/// </summary>
	public void UpdateFlagColor(bool ownerColor)
	{
		if(inBattle && !ownerColor)
			flag.color = BATTLE_COLOR;
		else if(playerControl)
			flag.color = playerControl.color;
		else
			flag.color = NEUTRAL_COLOR;
	}
}

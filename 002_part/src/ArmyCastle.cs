using UnityEngine;

/// <summary>
/// One group attacking a castle, trading one soldier per tick until capture or the attack stops.
/// </summary>
public class ArmyCastle : MonoBehaviour 
{
	public bool markForDestroy;
	
	public float updateTimer;
	
	public SpriteGroup army;
	public Castle castle;
	
	public bool battleOn;
	
	static float MIN_WAIT = 0.1f;
	static float MAX_WAIT = 0.5f;
	private float waitTime = MAX_WAIT;
	
	public void Start()
	{
		//add to list
		ArmyActionManager.AddCastleAction(this);
	}
	
	/// <summary>
	/// The caller must pass a non-null group and castle; the castle enters battle state here.
	/// </summary>
	public void StartBattle(SpriteGroup armyA, Castle castleA)
	{
		//set army
		army = armyA;
		castle = castleA;
		
		//stop movement
		army.StopMove();
		
		//start battle
		updateTimer = 0;
		battleOn = true;
		
		//change flag color
		castle.BattleStart();
	}
	
	/// <summary>
	/// The same wait formula as ArmyBattle, using the group plus garrison size.
	/// </summary>
	public void UpdateAction()
	{
		//update timer
		updateTimer += Time.deltaTime;
		
		//wait until to update
		if(updateTimer >= waitTime)
		{	
			if(battleOn)
			{
				//subtract soldiers
				if(army != null)
					army.RemoveSoldier();
				
				castle.RemoveSoldier();
			}
			
			//check for disqualify
			if(army == null || army.totalCount <= 0 || castle.playerControl == army.playerControl)
			{
				//disable damage
				battleOn = false;
				
				//kill battle
				markForDestroy = true;
			}
			//check for capture
			else if(castle.GetSoldierCount() <= 0)
			{
				//disable damage
				battleOn = false;
								
				//change player
				castle.playerControl = army.playerControl;
				// On capture the surviving soldiers become the garrison and the flag shows the new
				// count.
				castle.SetSoldierCount(army.totalCount);
				castle.flag.StartCoroutine(castle.flag.SetNumber(castle.GetSoldierCount()));
				castle.UpdateFlagColor(true);
				
				//remove army
				army.MarkForDestroy();
				
				//kill battle
				markForDestroy = true;
			}
			
			//destroy battle if over (can't destroy before accessing all instances)
			if(!battleOn)
			{
				// Whenever the fight ends the group is removed too, even when it did not capture.
				if(army != null)
					army.MarkForDestroy();
				castle.BattleEnd();
			}
			
			//adjust time
			int total = (army != null ? army.totalCount : 0) + castle.GetSoldierCount();
			float percent = 1.0f - Mathf.Clamp01((float)total / 1000.0f);
			waitTime = MIN_WAIT + (MAX_WAIT - MIN_WAIT) * percent;
			
			updateTimer = 0;
		}
	}
}

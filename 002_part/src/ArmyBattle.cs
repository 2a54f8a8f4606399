using UnityEngine;

/// <summary>
/// Two groups trade one soldier per tick until one side is gone or empties.
/// </summary>
public class ArmyBattle : MonoBehaviour 
{
	public SpriteGroup army1;
	public SpriteGroup army2;
	
	public bool battleOn;
	public bool markForDestroy;
	
	public float updateTimer;
	
	static float MIN_WAIT = 0.1f;
	static float MAX_WAIT = 0.5f;
	private float waitTime = MAX_WAIT;
	
	public void Start()
	{
		//add to list
		ArmyActionManager.AddBattleAction(this);
	}
	
	/// <summary>
	/// Both groups stop moving for the duration; the caller must pass non-null groups.
	/// </summary>
	public void StartBattle(SpriteGroup armyA, SpriteGroup armyB)
	{
		//set levels
		army1 = armyA;
		army2 = armyB;
		
		//stop their movements
		army1.StopMove();
		army2.StopMove();
		
		//start combat
		updateTimer = 0;
		battleOn = true;
	}
	
	/// <summary>
	/// Ticks run faster as the fight gets bigger, from MAX_WAIT down to MIN_WAIT.
	/// </summary>
	public void UpdateAction()
	{
		//update timer
		updateTimer += Time.deltaTime;
		
		//wait until to update
		if(updateTimer >= waitTime)
		{	
			// A missing group hands the win to the other; both may lose soldiers on the same tick,
			// and both may be emptied in one tick.
			if(battleOn)
			{
				//check if either army lost instance
				if(army1 == null)
				{
					battleOn = false;
					if(army2 != null)
						ArmyWin(army2);
				}
				
				//check if either army lost instance
				if(army2 == null)
				{
					battleOn = false;
					if(army1 != null)
						ArmyWin(army1);
				}
					
				//subtract soldiers
				if(army1 != null)
					army1.RemoveSoldier();
				
				if(army2 != null)
					army2.RemoveSoldier();
				
				//check for win conditions
				if(army1 != null && army1.totalCount <= 0)
				{
					battleOn = false;
					if(army1 != null)
						army1.MarkForDestroy();
					if(army2 != null && army2.totalCount > 0)
						ArmyWin(army2);
				}
				
				//check for win conditions
				if(army2 != null && army2.totalCount <= 0)
				{
					battleOn = false;
					if(army2 != null)
						army2.MarkForDestroy();
					if(army1 != null && army1.totalCount > 0)
						ArmyWin(army1);
				}
			}
			
			//destroy battle if over (can't destroy before accessing all instances)
			if(!battleOn)
				markForDestroy = true;
			
			//adjust time
			int total = (army1 != null ? army1.totalCount : 0) + (army2 != null ? army2.totalCount : 0);
			// Example: 400 soldiers left gives percent 0.6 and a wait of 0.1 + 0.4 * 0.6 = 0.34
			// seconds; 1000 or more gives 0.1.
			float percent = 1.0f - Mathf.Clamp01((float)total / 1000.0f);
			waitTime = MIN_WAIT + (MAX_WAIT - MIN_WAIT) * percent;
			
			updateTimer = 0;
		}
	}
	
	void ArmyWin(SpriteGroup armyWinner)
	{
		//resume movement
		armyWinner.StartCoroutine(armyWinner.ResumeMove());
		
		//add score
		armyWinner.playerControl.AddPoints(eScore.WIN_BATTLE, 0);
	}
}

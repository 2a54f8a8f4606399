using UnityEngine;

/// <summary>
/// Slows two overlapping friendly groups until they separate, one is gone, or either reaches its
/// path end.
/// </summary>
public class ArmyFriendlyCollision : MonoBehaviour 
{
	private SpriteGroup army1;
	private SpriteGroup army2;	
	
	public float updateTimer;
	public bool keepChecking;
	public bool markForDestroy;
	
	public void Start()
	{
		//add to list
		ArmyActionManager.AddFriendlyAction(this);
	}
	
	/// <summary>
	/// Both groups must be non-null; they are slowed until this action ends.
	/// </summary>
	public void FriendlyEnter(SpriteGroup armyA, SpriteGroup armyB)
	{
		//set levels
		army1 = armyA;
		army2 = armyB;
		
		//slow their speed
		army1.AdjustSpeed(eGroupSpeed.SLOW);
		army2.AdjustSpeed(eGroupSpeed.SLOW);
		
		keepChecking = true;
	}
	
	public void UpdateAction()
	{
		//update timer
		updateTimer += Time.deltaTime;
		
		//wait until to update
		if(updateTimer >= 0.5f)
		{
			if(keepChecking)
			{
				//check if either army lost instance
				if(army1 == null)
					keepChecking = false;
				
				//check if either army lost instance
				if(army2 == null)
					keepChecking = false;
			}
				
			// Overlap holds while squared distance is within the sum of both squared ranges.
			if(army1 != null && army2 != null)
			{
				//check not colliding
				float sqrDist = (army1.transform.position - army2.transform.position).sqrMagnitude;
				if(sqrDist > army1.rangeSqr + army2.rangeSqr)
					keepChecking = false;
				
				//check if end reached 
				if(army1.pathComplete || army2.pathComplete)
					keepChecking = false;
			}
			
			updateTimer = 0;
			
			// A null group is skipped on resume, so one surviving group still gets its speed back.
			if(!keepChecking)
			{
				//resume armies
				ArmyResume(army1);
				ArmyResume(army2);
				markForDestroy = true;
			}
		}
	}
	
	void ArmyResume(SpriteGroup army)
	{
		if(army != null)
		{
			army.StartCoroutine(army.ResumeMove());
			
			//resume normal speed
			army.AdjustSpeed(eGroupSpeed.NORMAL);
		}
	}
}

/*
 * Runs every active army action in one place: castle sieges, army-versus-army battles and friendly
 * overlaps each register themselves in a static list, and Update drives them while gameplay is not
 * paused. For each list it first calls UpdateAction on every entry, then in a second backward pass
 * removes and destroys those that set markForDestroy. StartNight tears all three lists down at
 * once. The lists only exist after Awake, so any Add or Remove call made before it would hit a
 * null list.
 */
using UnityEngine;
using System.Collections.Generic;

public class ArmyActionManager : MonoBehaviour 
{
	public static ArmyActionManager instance;	//link to class object
	
	public static List<ArmyCastle> castleActions;
	public static List<ArmyBattle> battleActions;
	public static List<ArmyFriendlyCollision> friendlyActions;
	
	/// <summary>
	/// The instance guard keeps the first manager, but the static lists are recreated on every
	/// Awake, dropping whatever was registered before.
	/// </summary>
	public void Awake()
	{
		//set instance
		if(!instance)
			instance = this;
		
		//create action list
		castleActions = new List<ArmyCastle>();
		battleActions = new List<ArmyBattle>();
		friendlyActions = new List<ArmyFriendlyCollision>();
	}
	
	public static void AddCastleAction(ArmyCastle action)
	{
		castleActions.Add(action);
	}
	
	public static void RemoveCastleAction(ArmyCastle action)
	{
		castleActions.Remove(action);
	}
	
	public static void AddBattleAction(ArmyBattle action)
	{
		battleActions.Add(action);
	}
	
	public static void RemoveBattleAction(ArmyBattle action)
	{
		battleActions.Remove(action);
	}
	
	public static void AddFriendlyAction(ArmyFriendlyCollision action)
	{
		friendlyActions.Add(action);
	}
	
	public static void RemoveFriendlyAction(ArmyFriendlyCollision action)
	{
		friendlyActions.Remove(action);
	}
	
	public void Update()
	{
		//check pause
		if(!GameUI.instance.IsGamePlayPaused())
		{
			//update castle actions
			ArmyCastle ca = null;
			for(int i = 0; i < castleActions.Count; i++)
			{
				//quick caching
				ca = castleActions[i];
			
				//update actions
				ca.UpdateAction();
			}
			
			// Walking from the end means removing index i never shifts an entry that is still to
			// be checked.
			for(int i = castleActions.Count-1; i >= 0; i--)
			{
				//quick caching
				ca = castleActions[i];
				if(ca.markForDestroy)
				{
					castleActions.Remove(ca);
					Destroy(ca.gameObject);
				}
			}
			
			//update battle actions
			ArmyBattle ba = null;
			for(int i = 0; i < battleActions.Count; i++)
			{
				//quick caching
				ba = battleActions[i];
			
				//update actions
				ba.UpdateAction();
			}
			
			for(int i = battleActions.Count-1; i >= 0; i--)
			{
				//quick caching
				ba = battleActions[i];
				if(ba.markForDestroy)
				{
					battleActions.Remove(ba);
					Destroy(ba.gameObject);
				}
			}
			
			//update friendly actions
			ArmyFriendlyCollision fa = null;
			for(int i = 0; i < friendlyActions.Count; i++)
			{
				//quick caching
				fa = friendlyActions[i];
			
				//update actions
				fa.UpdateAction();
			}
			
			for(int i = friendlyActions.Count-1; i >= 0; i--)
			{
				//quick caching
				fa = friendlyActions[i];
				if(fa.markForDestroy)
				{
					friendlyActions.Remove(fa);
					Destroy(fa.gameObject);
				}
			}
		}
	}
	
	/// <summary>
	/// Destroys every action at once, without waiting for markForDestroy, and does so even while
	/// gameplay is paused.
	/// </summary>
	public void StartNight()
	{
		//clear castle actions
		ArmyCastle ca = null;
		for(int i = castleActions.Count-1; i >= 0; i--)
		{
			//quick caching
			ca = castleActions[i];
			
			//remove actions
			castleActions.Remove(ca);
			// Only castle actions get a BattleEnd call here, so each castle leaves its battle
			// state before its action object goes.
			ca.castle.BattleEnd();
			Destroy(ca.gameObject);
		}
		
		//clear battle actions
		ArmyBattle ba = null;
		for(int i = battleActions.Count-1; i >= 0; i--)
		{
			//quick caching
			ba = battleActions[i];
			
			//remove actions
			battleActions.Remove(ba);
			Destroy(ba.gameObject);
		}
		
		//clear friendly actions
		ArmyFriendlyCollision fa = null;
		for(int i = friendlyActions.Count-1; i >= 0; i--)
		{
			//quick caching
			fa = friendlyActions[i];
			
			//remove actions
			friendlyActions.Remove(fa);
			Destroy(fa.gameObject);
		}
	}
	
	public void NextDay()
	{
		
	}
}

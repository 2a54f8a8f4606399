using UnityEngine;

/// <summary>
/// The game's interface; the army encounters only run while it says gameplay is not paused.
/// </summary>
public class GameUI : MonoBehaviour 
{
	public static GameUI instance;	//link to class object
	
	public bool gamePlayPaused;
	
	public void Awake()
	{
		//set instance
		if(!instance)
			instance = this;
	}
	
	public bool IsGamePlayPaused()
	{
		return gamePlayPaused;
	}
}

using UnityEngine;
using System.Collections;

/// <summary>
/// One player's group of soldiers moving along its path.
/// </summary>
public class SpriteGroup : MonoBehaviour 
{
	public int totalCount;
	public PlayerControl playerControl;
	
	public float rangeSqr;
	public bool pathComplete;
	
	public bool isMoving = true;
	public eGroupSpeed speed = eGroupSpeed.NORMAL;
	
	public void StopMove()
	{
		isMoving = false;
	}
	
	public IEnumerator ResumeMove()
	{
		isMoving = true;
		yield break;
	}
	
	public void AdjustSpeed(eGroupSpeed newSpeed)
	{
		speed = newSpeed;
	}
	
	public void RemoveSoldier()
	{
		totalCount--;
	}
	
	/// <summary>
	/// Destroys the group's object; calling it again does no harm.
	/// </summary>
	public void MarkForDestroy()
	{
		Destroy(gameObject);
	}
}

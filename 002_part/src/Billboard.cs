/*
 * Turns this object toward the main camera on each frame's Update.
 */
using UnityEngine;

//follow facing
public class Billboard : MonoBehaviour 
{
	public void Update()
	{
		transform.LookAt(Camera.main.transform);
	}
}

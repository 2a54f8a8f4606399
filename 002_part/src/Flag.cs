using UnityEngine;
using System.Collections;

/// <summary>
/// A castle's flag: its colour and the garrison number it shows.
/// </summary>
public class Flag : MonoBehaviour 
{
	public Color color;
	public int number;
	
	public IEnumerator SetNumber(int newNumber)
	{
		number = newNumber;
		yield break;
	}
}

/*
 * Random.Range(0, 2) yields 0 or 1, so this returns true half the time.
 */
using UnityEngine;

public static class Util 
{
	public static bool GetRandomBool()
	{
		return Random.Range (0, 2) == 0;
	}
}

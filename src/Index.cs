/*
 * Attaches a single public integer index to a GameObject.
 */
using UnityEngine;

public class Index : MonoBehaviour 
{
	public int index;
}

using UnityEngine;

/// <summary>
/// Money is kept in PlayerPrefs, so it outlives a scene reload.
/// </summary>
public class DataManager : MonoBehaviour 
{
	public static DataManager Instance;

	public float Money
	{
		get { return PlayerPrefs.GetFloat ("Money"); }
		set { PlayerPrefs.SetFloat ("Money", value); }
	}

	void Awake()
	{
		Instance = this;
	}
}

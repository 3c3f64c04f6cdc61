using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Plays the effect clips by name through one AudioSource.
/// </summary>
public class AudioManager : MonoBehaviour 
{
	// Components
	// ////////////////////////////
	public static AudioManager Instance;
	public AudioSource ownAudioSource;
	public List<AudioClip> clipList;

	void Awake()
	{
		Instance = this;
	}

	public void PlayEffect(string _name, float _volume = 1f)
	{
		for (int i = 0; i < clipList.Count; i++) 
		{
			if (clipList [i].name == _name) 
			{
				ownAudioSource.PlayOneShot (clipList [i], _volume);
				return;
			}
		}
	}
}

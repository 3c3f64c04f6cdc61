/*
 * Plays a touch sound on each score event. Then, by the first score band that matches, it switches
 * on, plays and grows particle systems from particleList. Bands run up in steps of 10 to 40, then
 * in steps of 20, and scores of 100 or more only play the sound.
 */
using UnityEngine;

public class Dark : Magic 
{
	protected override void Awake()
	{
		base.Awake ();
		gameObject.SetActive (false);
	}

	protected override void OnEnable()
	{
		base.OnEnable ();
		// Circle divides the score by the current magic's particleCount to get its stage, so this
		// value sets the stage length.
		particleCount = 9;

		// The first system is on from the start, before any score arrives.
		particleList [0].gameObject.SetActive (true);
	}
		
	public override void OnOwnScoreChange (int _score) 
	{
		AudioManager.Instance.PlayEffect ("Touch_0", 1f);

		if (_score < 10) 
		{
			particleList [0].gameObject.SetActive (true);
			particleList [0].Play ();

			particleList [0].GetComponent<ParticleIncrease> ().Increase (_score);
		}
		else if (_score < 20) 
		{
			particleList [1].gameObject.SetActive (true);
			particleList [2].gameObject.SetActive (true);

			particleList [1].Play ();
			particleList [2].Play ();

			particleList [1].GetComponent<ParticleIncrease> ().Increase (_score);
			particleList [2].GetComponent<ParticleIncrease> ().Increase (_score);
		}
		else if (_score < 30) 
		{
			particleList [3].gameObject.SetActive (true);
			particleList [3].Play ();

			particleList [3].GetComponent<ParticleIncrease> ().Increase (_score);
		}
		else if (_score < 40) 
		{
			particleList [4].gameObject.SetActive (true);
			particleList [4].Play ();

			particleList [4].GetComponent<ParticleIncrease> ().Increase (_score);
		}
		else if (_score < 60) 
		{
			// The widest band: a score of 45 lights indices 5 to 9 together.
			particleList [5].gameObject.SetActive (true);
			particleList [5].Play ();

			particleList [6].gameObject.SetActive (true);
			particleList [6].Play ();

			particleList [7].gameObject.SetActive (true);
			particleList [7].Play ();

			particleList [8].gameObject.SetActive (true);
			particleList [8].Play ();

			particleList [9].gameObject.SetActive (true);
			particleList [9].Play ();

			particleList [5].GetComponent<ParticleIncrease> ().Increase (_score);
			particleList [6].GetComponent<ParticleIncrease> ().Increase (_score);
			particleList [7].GetComponent<ParticleIncrease> ().Increase (_score);
			particleList [8].GetComponent<ParticleIncrease> ().Increase (_score);
			particleList [9].GetComponent<ParticleIncrease> ().Increase (_score);
		}
		else if (_score < 80) 
		{
			// Three systems at once here, indices 10 to 12, for scores 60 to 79.
			particleList [10].gameObject.SetActive (true);
			particleList [10].Play ();

			particleList [11].gameObject.SetActive (true);
			particleList [11].Play ();

			particleList [12].gameObject.SetActive (true);
			particleList [12].Play ();

			particleList [10].GetComponent<ParticleIncrease> ().Increase (_score);
			particleList [11].GetComponent<ParticleIncrease> ().Increase (_score);
			particleList [12].GetComponent<ParticleIncrease> ().Increase (_score);
		}
		else if (_score < 100) 
		{
			// Last band: scores 80 to 99 only grow index 13.
			particleList [13].gameObject.SetActive (true);
			particleList [13].Play ();

			particleList [13].GetComponent<ParticleIncrease> ().Increase (_score);
		}
	}
}

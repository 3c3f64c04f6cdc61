/*
 * Lays out its particle systems in depth. On each score event it plays and grows the one whose
 * share of info.topScore the score has reached, along with all of that system's children.
 */
using UnityEngine;

public class CombineMagic : Magic 
{
	int targetIndex;

	protected override void Awake()
	{
		base.Awake ();
		gameObject.SetActive (false);
	}

	protected override void OnEnable()
	{
		base.OnEnable ();
		particleCount = particleList.Count;

		for (int i = 0; i < particleList.Count; ++i) 
		{
			// Index 0 sits at z 15, index 1 at 13, and so on down by 2.
			particleList [i].transform.localPosition = new Vector3 (0f, 0f, 15f - i * 2f);
		}
	}
		
	public override void OnOwnScoreChange (int _score) 
	{
		AudioManager.Instance.PlayEffect ("Touch_0", 1f);

		if (_score == 0) 
		{
			targetIndex = 0;

			particleList [0].gameObject.SetActive (true);
			particleList [0].Play ();

			for (int i = 0; i < particleList [0].transform.childCount; i++) 
			{
				particleList [0].transform.GetChild (i).gameObject.SetActive (true);
				particleList [0].transform.GetChild (i).GetComponent<ParticleSystem> ().Play ();
				particleList [0].transform.GetChild (i).GetComponent<ParticleIncrease> ().Increase (_score);
			}

			particleList [0].GetComponent<ParticleIncrease> ().Increase (_score / 2);
		} 

		if (_score <= info.topScore) 
		{
			for (int i = 0; i < particleCount; ++i) 
			{
				// Integer division sets equal steps. Example: topScore 100 and 5 systems give
				// steps of 20, so a score of 45 stops at index 2.
				if (_score >= info.topScore / particleCount * i)
					targetIndex = i;
				else
					break;
			}

			particleList [targetIndex].gameObject.SetActive (true);
			particleList [targetIndex].Play ();

			for (int j = 0; j < particleList [targetIndex].transform.childCount; j++) 
			{
				particleList [targetIndex].transform.GetChild (j).gameObject.SetActive (true);
				particleList [targetIndex].transform.GetChild (j).GetComponent<ParticleSystem> ().Play ();
				particleList [targetIndex].transform.GetChild (j).GetComponent<ParticleIncrease> ().Increase (_score);
			}

			// Children grow by the full score and the parent by half, so a score of 45 passes 22.
			particleList [targetIndex].GetComponent<ParticleIncrease> ().Increase (_score / 2);
		}
	}
}

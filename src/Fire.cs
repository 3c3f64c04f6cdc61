/*
 * Fire shows more particle systems as its score climbs. Enabling it resets it to the first two
 * systems, and each score change plays a sound, then activates, plays and scales the group for
 * that score's tier. Nothing here hides earlier tiers, so groups build up until OnEnable or Clear
 * resets them.
 */
using UnityEngine;

public class Fire : Magic {

    protected override void Awake()
    {
        base.Awake();
        this.gameObject.SetActive(false);
    }

    protected override void OnEnable()
    {
        base.OnEnable();

        particleCount = 6;
        particleList[0].gameObject.SetActive(true);
        particleList[1].gameObject.SetActive(true);

    }

    public override void OnOwnScoreChange(int _score)
    {
        AudioManager.Instance.PlayEffect("Touch_0");
        
        // Each tier excludes its upper bound: a score of 30 fails <10 and <25 and lands on index
        // 3. Negative scores fall into this first tier, and 100 or more activates nothing.
        if(_score < 10)
        {
            particleList[0].gameObject.SetActive(true);
            particleList[1].gameObject.SetActive(true);

            particleList[0].Play();
            particleList[1].Play();

            particleList[0].GetComponent<ParticleIncrease>().Increase(_score);
            particleList[1].GetComponent<ParticleIncrease>().Increase(_score);
        }
        else if(_score < 25)
        {
            particleList[2].gameObject.SetActive(true);

            particleList[2].Play();

            particleList[2].GetComponent<ParticleIncrease>().Increase(_score);
        }
        else if(_score < 40)
        {
            particleList[3].gameObject.SetActive(true);

            particleList[3].Play();

            particleList[3].GetComponent<ParticleIncrease>().Increase(_score);
        }
        else if(_score < 55)
        {
            particleList[4].gameObject.SetActive(true);

            particleList[4].Play();

            particleList[4].GetComponent<ParticleIncrease>().Increase(_score);
        }
        else if(_score < 80)
        {
            particleList[5].gameObject.SetActive(true);

            particleList[5].Play();

            particleList[5].GetComponent<ParticleIncrease>().Increase(_score);
        }
        else if(_score < 100)
        {
            particleList[6].gameObject.SetActive(true);

            particleList[6].Play();

            particleList[6].GetComponent<ParticleIncrease>().Increase(_score);
        }
    }
}

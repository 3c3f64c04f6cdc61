/*
 * Rock is a tiered particle effect. Enabling it leaves the first two particle systems visible, and
 * each score change plays Touch_1, then activates, restarts and scales the group for the score's
 * tier. Groups range from one to four systems and indices reach 15, so particleList needs sixteen
 * entries. Nothing here hides a lower tier, so groups build up as the score rises.
 */
using UnityEngine;

public class Rock : Magic {

    protected override void Awake()
    {
        base.Awake();
        // base.Awake has already turned all particles on, and hiding the object keeps the effect
        // invisible until it is activated.
        this.gameObject.SetActive(false);
    }

    protected override void OnEnable()
    {
        // base.OnEnable hides every particle, so it must run before the two systems are shown
        // again.
        base.OnEnable();
        particleCount = 7;
        particleList[0].gameObject.SetActive(true);
        particleList[1].gameObject.SetActive(true);
    }

    public override void OnOwnScoreChange(int _score)
    {
        // The sound plays on every call, even when no tier matches.
        AudioManager.Instance.PlayEffect("Touch_1");
        
        // The thresholds 8, 15, 30, 40, 60, 85 and 100 each exclude their upper bound. For
        // example, 35 falls through to <40 and lights indices 5–8, and negative scores use this
        // first tier.
        if(_score < 8)
        {
            particleList[0].gameObject.SetActive(true);
            particleList[1].gameObject.SetActive(true);

            particleList[0].Play();
            particleList[1].Play();

            // Increase receives the raw score, so each system's ParticleIncrease decides which
            // settings grow with it.
            particleList[0].GetComponent<ParticleIncrease>().Increase(_score);
            particleList[1].GetComponent<ParticleIncrease>().Increase(_score);
        }
        else if(_score < 15)
        {
            particleList[2].gameObject.SetActive(true);
            particleList[3].gameObject.SetActive(true);

            particleList[2].Play();
            particleList[3].Play();

            particleList[2].GetComponent<ParticleIncrease>().Increase(_score);
            particleList[3].GetComponent<ParticleIncrease>().Increase(_score);
        }
        else if(_score < 30)
        {
            particleList[4].gameObject.SetActive(true);

            particleList[4].Play();

            particleList[4].GetComponent<ParticleIncrease>().Increase(_score);
        }
        else if(_score < 40)
        {
            // This is the widest group: four systems for the 30–39 tier.
            particleList[5].gameObject.SetActive(true);
            particleList[6].gameObject.SetActive(true);
            particleList[7].gameObject.SetActive(true);
            particleList[8].gameObject.SetActive(true);

            particleList[5].Play();
            particleList[6].Play();
            particleList[7].Play();
            particleList[8].Play();

            particleList[5].GetComponent<ParticleIncrease>().Increase(_score);
            particleList[6].GetComponent<ParticleIncrease>().Increase(_score);
            particleList[7].GetComponent<ParticleIncrease>().Increase(_score);
            particleList[8].GetComponent<ParticleIncrease>().Increase(_score);
        }
        else if(_score < 60)
        {
            particleList[9].gameObject.SetActive(true);
            particleList[10].gameObject.SetActive(true);
            particleList[11].gameObject.SetActive(true);

            particleList[9].Play();
            particleList[10].Play();
            particleList[11].Play();

            particleList[9].GetComponent<ParticleIncrease>().Increase(_score);
            particleList[10].GetComponent<ParticleIncrease>().Increase(_score);
            particleList[11].GetComponent<ParticleIncrease>().Increase(_score);
        }
        else if(_score < 85)
        {
            particleList[12].gameObject.SetActive(true);

            particleList[12].Play();

            particleList[12].GetComponent<ParticleIncrease>().Increase(_score);
        }
        else if(_score < 100)
        {
            // This tier covers 85–99; a score of 100 or more only plays the sound.
            particleList[13].gameObject.SetActive(true);
            particleList[14].gameObject.SetActive(true);
            particleList[15].gameObject.SetActive(true);

            particleList[13].Play();
            particleList[14].Play();
            particleList[15].Play();

            particleList[13].GetComponent<ParticleIncrease>().Increase(_score);
            particleList[14].GetComponent<ParticleIncrease>().Increase(_score);
            particleList[15].GetComponent<ParticleIncrease>().Increase(_score);
        }
    }
}

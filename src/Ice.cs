/*
 * Ice is a tiered particle effect. Enabling it shows the first two particle systems and resets
 * particle 0's emission rate, and each score change plays Touch_1, then activates, plays and
 * scales the group for that score's tier. Indices go up to 13, so particleList needs fourteen
 * entries, and earlier groups stay on as the score rises.
 */
using UnityEngine;

public class Ice : Magic {

    protected override void Awake()
    {
        base.Awake();
        this.gameObject.SetActive(false);
    }

    protected override void OnEnable()
    {
        // base.OnEnable hides every particle, so the two shown below must come after it.
        base.OnEnable();
        particleCount = 7;
        particleList[0].gameObject.SetActive(true);
        particleList[1].gameObject.SetActive(true);

        // The emission module is a handle onto the live system, so writing rateOverTime on this
        // copy changes the system itself. It sets particle 0 back to 10 per second, replacing any
        // rate an earlier Increase call set.
        ParticleSystem.EmissionModule emissionModule = particleList[0].emission;
        emissionModule.rateOverTime = 10;

    }

    public override void OnOwnScoreChange(int _score)
    {
        AudioManager.Instance.PlayEffect("Touch_1");

        // The thresholds 8, 15, 30, 45, 60, 85 and 100 each exclude their upper bound, so 40
        // reaches the <45 branch and lights indices 6–8.
        if (_score < 8)
        {
            particleList[0].gameObject.SetActive(true);
            particleList[1].gameObject.SetActive(true);

            particleList[0].Play();
            particleList[1].Play();

            particleList[0].GetComponent<ParticleIncrease>().Increase(_score);
            particleList[1].GetComponent<ParticleIncrease>().Increase(_score);
        }
        else if(_score < 15)
        {
            particleList[2].gameObject.SetActive(true);

            particleList[2].Play();

            particleList[2].GetComponent<ParticleIncrease>().Increase(_score);
        }
        else if(_score < 30)
        {
            particleList[3].gameObject.SetActive(true);

            particleList[3].Play();

            // In this tier each system is activated and played before the next one, then all three
            // are scaled together.
            particleList[4].gameObject.SetActive(true);

            particleList[4].Play();

            particleList[5].gameObject.SetActive(true);

            particleList[5].Play();

            particleList[3].GetComponent<ParticleIncrease>().Increase(_score);
            particleList[4].GetComponent<ParticleIncrease>().Increase(_score);
            particleList[5].GetComponent<ParticleIncrease>().Increase(_score);
        }
        else if(_score < 45)
        {
            particleList[6].gameObject.SetActive(true);

            particleList[6].Play();

            particleList[7].gameObject.SetActive(true);

            particleList[7].Play();

            particleList[8].gameObject.SetActive(true);

            particleList[8].Play();

            particleList[6].GetComponent<ParticleIncrease>().Increase(_score);
            particleList[7].GetComponent<ParticleIncrease>().Increase(_score);
            particleList[8].GetComponent<ParticleIncrease>().Increase(_score);
        }
        else if(_score < 60)
        {
            particleList[9].gameObject.SetActive(true);

            particleList[9].Play();

            particleList[9].GetComponent<ParticleIncrease>().Increase(_score);
        }
        else if(_score < 85)
        {
            particleList[10].gameObject.SetActive(true);

            particleList[10].Play();

            particleList[11].gameObject.SetActive(true);

            particleList[11].Play();

            particleList[12].gameObject.SetActive(true);

            particleList[12].Play();

            particleList[10].GetComponent<ParticleIncrease>().Increase(_score);
            particleList[11].GetComponent<ParticleIncrease>().Increase(_score);
            particleList[12].GetComponent<ParticleIncrease>().Increase(_score);
        }
        else if(_score < 100)
        {
            // Scores of 100 or more fall through every branch and only play the sound.
            particleList[13].gameObject.SetActive(true);

            particleList[13].Play();

            particleList[13].GetComponent<ParticleIncrease>().Increase(_score);
        }
    }
}

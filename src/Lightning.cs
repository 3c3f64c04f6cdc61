/*
 * Lightning is a tiered particle effect. Enabling it leaves only particle 0 visible, and each
 * score change plays Touch_5, then activates, restarts and scales one group chosen by score. It
 * reads indices 0–6, so particleList needs seven entries, and earlier groups are not hidden as the
 * score grows.
 */
using UnityEngine;

public class Lightning : Magic {

    protected override void Awake()
    {
        base.Awake();

        this.gameObject.SetActive(false);
    }

    protected override void OnEnable()
    {
        // base.OnEnable hides all particles first, which is why particle 0 is shown again
        // afterwards.
        base.OnEnable();
        particleCount = 6;
        particleList[0].gameObject.SetActive(true);
    }

    public override void OnOwnScoreChange(int _score)
    {
        AudioManager.Instance.PlayEffect("Touch_5");
        
        // Each tier excludes its upper bound: 45 skips <10, <25 and <40 and lights systems 3 and
        // 4. A score of 100 or more only plays the sound.
        if(_score < 10)
        {
            particleList[0].gameObject.SetActive(true);

            particleList[0].Play();

            particleList[0].GetComponent<ParticleIncrease>().Increase(_score);
        }
        else if(_score < 25)
        {
            particleList[1].gameObject.SetActive(true);

            particleList[1].Play();

            particleList[1].GetComponent<ParticleIncrease>().Increase(_score);
        }
        else if(_score < 40)
        {
            particleList[2].gameObject.SetActive(true);

            particleList[2].Play();

            particleList[2].GetComponent<ParticleIncrease>().Increase(_score);
        }
        else if(_score < 55)
        {
            // This is the only tier in this effect that uses two systems.
            particleList[3].gameObject.SetActive(true);

            particleList[3].Play();

            particleList[4].gameObject.SetActive(true);

            particleList[4].Play();

            particleList[3].GetComponent<ParticleIncrease>().Increase(_score);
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

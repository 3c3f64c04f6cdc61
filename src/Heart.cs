/*
 * Heart is a tiered particle effect. Enabling it leaves only the first two particle systems
 * visible, and each score change plays a sound and activates, restarts and scales one group picked
 * by score. Its seven tiers, each excluding its upper bound, need at least eight entries in
 * particleList, and lower tiers stay active as the score rises.
 */
using UnityEngine;

public class Heart : Magic {

    protected override void Awake()
    {
        base.Awake();
        // This runs after base.Awake has switched every particle on, so the whole effect starts
        // hidden until something activates the object.
        this.gameObject.SetActive(false);
    }

    protected override void OnEnable()
    {
        base.OnEnable();

        particleCount = 7;
        particleList[0].gameObject.SetActive(true);
        particleList[1].gameObject.SetActive(true);

    }

    public override void OnOwnScoreChange(int _score)
    {
        AudioManager.Instance.PlayEffect("Touch_0");
        
        // For example, 20 fails <8 and <15 and activates index 3. Scores of 100 or more only play
        // the sound.
        if(_score < 8)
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

            particleList[3].GetComponent<ParticleIncrease>().Increase(_score);
        }
        else if(_score < 45)
        {
            particleList[4].gameObject.SetActive(true);

            particleList[4].Play();

            particleList[4].GetComponent<ParticleIncrease>().Increase(_score);
        }
        else if(_score < 60)
        {
            particleList[5].gameObject.SetActive(true);

            particleList[5].Play();

            particleList[5].GetComponent<ParticleIncrease>().Increase(_score);
        }
        else if(_score < 85)
        {
            particleList[6].gameObject.SetActive(true);

            particleList[6].Play();

            particleList[6].GetComponent<ParticleIncrease>().Increase(_score);
        }
        else if(_score < 100)
        {
            particleList[7].gameObject.SetActive(true);

            particleList[7].Play();

            particleList[7].GetComponent<ParticleIncrease>().Increase(_score);
        }
    }
}

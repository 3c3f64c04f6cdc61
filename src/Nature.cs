/*
 * Nature is a tiered particle effect. Enabling it leaves only particle 0 visible, and each score
 * change plays Touch_2 and activates, restarts and scales the group for that score's tier. Its
 * last tier runs to 110 and indices reach 15, so particleList needs sixteen entries, and lower
 * groups stay visible as the score grows.
 */
using UnityEngine;

public class Nature : Magic {

    protected override void Awake()
    {
        base.Awake();
        // base.Awake has switched every particle on, and hiding the object keeps the whole effect
        // invisible until it is activated.
        this.gameObject.SetActive(false);
    }

    protected override void OnEnable()
    {
        // base.OnEnable hides every particle, so particle 0 has to be shown after it.
        base.OnEnable();
        particleList[0].gameObject.SetActive(true);

        particleCount = 8;
    }

    public override void OnOwnScoreChange(int _score)
    {
        AudioManager.Instance.PlayEffect("Touch_2");
        
        // The thresholds 10, 20, 30, 40, 60, 80, 100 and 111 each exclude their upper bound. For
        // example, 65 falls through to <80 and lights indices 8–10.
        if (_score < 10)
        {
            particleList[0].gameObject.SetActive(true);
            
            particleList[1].gameObject.SetActive(true);

            particleList[0].Play();
            particleList[1].Play();

            // Only particle 0 is scaled in this tier; particle 1 plays with its configured
            // settings.
            particleList[0].GetComponent<ParticleIncrease>().Increase(_score);
        }
        else if(_score < 20)
        {
            particleList[2].gameObject.SetActive(true);

            particleList[2].Play();

            particleList[2].GetComponent<ParticleIncrease>().Increase(_score);
        }
        else if(_score < 30)
        {
            particleList[3].gameObject.SetActive(true);

            particleList[4].gameObject.SetActive(true);

            particleList[3].Play();

            particleList[4].Play();

            particleList[3].GetComponent<ParticleIncrease>().Increase(_score);
            particleList[4].GetComponent<ParticleIncrease>().Increase(_score);
        }
        else if(_score < 40)
        {
            particleList[5].gameObject.SetActive(true);

            particleList[5].Play();

            particleList[5].GetComponent<ParticleIncrease>().Increase(_score);
        }
        else if(_score < 60)
        {
            // This tier spans 20 points (40–59), twice the width of the ones before it.
            particleList[6].gameObject.SetActive(true);

            particleList[7].gameObject.SetActive(true);

            particleList[6].Play();

            particleList[7].Play();

            particleList[6].GetComponent<ParticleIncrease>().Increase(_score);
            particleList[7].GetComponent<ParticleIncrease>().Increase(_score);
        }
        else if (_score < 80)
        {
            particleList[8].gameObject.SetActive(true);
            particleList[9].gameObject.SetActive(true);
            particleList[10].gameObject.SetActive(true);

            particleList[8].Play();
            particleList[9].Play();
            particleList[10].Play();

            particleList[8].GetComponent<ParticleIncrease>().Increase(_score);
            particleList[9].GetComponent<ParticleIncrease>().Increase(_score);
            particleList[10].GetComponent<ParticleIncrease>().Increase(_score);
        }
        else if(_score < 100)
        {
            particleList[11].gameObject.SetActive(true);

            particleList[11].Play();

            particleList[11].GetComponent<ParticleIncrease>().Increase(_score);
        }
        else if(_score < 111)
        {
            particleList[12].gameObject.SetActive(true);

            particleList[13].gameObject.SetActive(true);

            particleList[14].gameObject.SetActive(true);

            particleList[15].gameObject.SetActive(true);

            particleList[12].Play();
            particleList[13].Play();
            particleList[14].Play();
            particleList[15].Play();

            particleList[12].GetComponent<ParticleIncrease>().Increase(_score);
            particleList[13].GetComponent<ParticleIncrease>().Increase(_score);
            particleList[14].GetComponent<ParticleIncrease>().Increase(_score);
            particleList[15].GetComponent<ParticleIncrease>().Increase(_score);
        }
    }
}

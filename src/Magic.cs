/*
 * Magic is the base for tiered particle effects. Setting OwnScore stores the value and calls the
 * overridable OnOwnScoreChange. Awake shows every particle system and OnEnable hides them, so
 * subclasses show their starting particles again after base.OnEnable.
 */
using UnityEngine;
using System.Collections.Generic;

public class Magic : MonoBehaviour {

    public List<ParticleSystem>    particleList;

    public MagicContentInfo        info;

    public int                     particleCount;

    private int                    ownScore;
    public int OwnScore
    {
        get { return ownScore; }
        set
        {
            ownScore = value;
            OnOwnScoreChange(value);
        }
    }

    protected virtual void Awake()
    {
        for(int i = 0; i < particleList.Count; i++)
        {
            particleList[i].gameObject.SetActive(true);
        }
    }

    protected virtual void OnEnable()
    {
        for(int i = 0; i < particleList.Count; i++)
        {
            particleList[i].gameObject.SetActive(false);
        }
    }

	public virtual void OnOwnScoreChange(int _ownScore)
    {
	}

    public void Clear()
    {
        // The loop starts at 1, so particle 0 keeps its current state.
        for (int i = 1; i < particleList.Count; i++)
        {
            particleList[i].gameObject.SetActive(false);
        }
    }
}

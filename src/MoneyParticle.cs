/*
 * A particle that flies from a given point to the money text and hands itself back to its creator
 * when the tween ends. Init must run first so that Deactivate has a creator.
 */
using UnityEngine;
using DG.Tweening;

public class MoneyParticle : MonoBehaviour {
    public Transform ownTransform;
    public ParticleSystem ownParticleSystem;

    private MoneyParticleCreator moneyParticleCreator;

    public void Init(MoneyParticleCreator _creator)
    {
        moneyParticleCreator = _creator;
    }

    public void Activate(UIManager _uiMgr, Vector2 _pos, Color _color)
    {
        ownTransform.position = _pos;
        // This sets local z to 0 after the world position is placed.
        ownTransform.localPosition = new Vector3(ownTransform.localPosition.x, ownTransform.localPosition.y, 0);
        ownTransform.DOMove(_uiMgr.moneyText.GetComponent<RectTransform>().position, 0.5f).SetEase(Ease.InOutQuad).OnComplete(() => { Deactivate(); });
        _uiMgr.OnMoneyChange((int)DataManager.Instance.Money);
        ownParticleSystem.Play();
    }

    public void Deactivate()
    {
        moneyParticleCreator.Deactivate(this);
    }
}

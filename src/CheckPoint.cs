/*
 * Places one pooled checkpoint on a ring of radius 3.6 and fades it in. When it is scored, it
 * hands its look to a detached copy that fades out and then returns the object to
 * CheckPointCreator's pool. Activate must run before Deactivate, as it sets the angle, direction
 * and collide flags that the bar reads.
 */
using UnityEngine;
using DG.Tweening;

public class CheckPoint : MonoBehaviour {

	// Components
	// //////////////////

	public Sprite sprite_checkpoint;
	public Sprite sprite_turnpoint;
	public SpriteObject oldCheckPoint;
	public SpriteObject curCheckPoint;
	public Transform ownTransform;
	public bool isCollide = false;
	public bool isCollideWithBar = false;
	public int direction;
	public float degree;

	float RADIUS = 3.6f;

	void Awake()
	{
		// Detaching the copy keeps its fade-out in place in the world while the parent ring keeps
		// rotating.
		oldCheckPoint.ownTransform.SetParent (null);
	}
	void OnEnable()
	{
		curCheckPoint.ownSpriteRenderer.color = Color.white;
		oldCheckPoint.ownSpriteRenderer.color = new Color (1f, 1f, 1f, 0f);

		ownTransform.localEulerAngles = Vector3.zero;
	}

	public void Activate(float _deg, int _direction, bool _turn)
	{
		// The angle is shifted by 90 degrees for placement. Example: _deg 100 gives degree 10, so
		// x is about 3.55 and y about 0.63.
		degree = _deg - 90;
		direction = _direction;

		isCollide = true;
		isCollideWithBar = false;

		if (_turn == true) 
		{
			curCheckPoint.ownSpriteRenderer.sprite = sprite_turnpoint;
			oldCheckPoint.ownSpriteRenderer.sprite = sprite_turnpoint;
		}
		else if(_turn == false)
		{
			curCheckPoint.ownSpriteRenderer.sprite = sprite_checkpoint;
			oldCheckPoint.ownSpriteRenderer.sprite = sprite_checkpoint;
		}

		oldCheckPoint.ownSpriteRenderer.color = new Color (1f, 1f, 1f, 0f);
		curCheckPoint.ownSpriteRenderer.color = new Color (1f, 1f, 1f, 0f);

		ownTransform.position = new Vector3 (RADIUS * Mathf.Cos(degree * Mathf.Deg2Rad), 
			RADIUS *  Mathf.Sin(degree * Mathf.Deg2Rad), ownTransform.position.z);

		ownTransform.localPosition = new Vector3 (ownTransform.localPosition.x, ownTransform.localPosition.y, -2f);
		ownTransform.localScale = Vector3.one;
		// Rotation uses the unshifted _deg, not degree.
		ownTransform.eulerAngles = new Vector3 (0f, 0f, _deg);

		oldCheckPoint.ownTransform.localScale = Vector3.one;

		curCheckPoint.ownSpriteRenderer.DOFade (1f, 0.2f).SetEase (Ease.InOutExpo);
	}

	public void Deactivate()
	{
		isCollide = false;
		isCollideWithBar = false;

		// CheckPointCreator starts a new batch only once this counter falls back to zero.
		CheckPointCreator.Instance.count -= 1;

		curCheckPoint.ownSpriteRenderer.color = new Color (1f, 1f, 1f, 0f);
		oldCheckPoint.ownSpriteRenderer.color = Color.white;

		oldCheckPoint.ownSpriteRenderer.DOFade (0f, 0.1f).SetEase (Ease.InOutQuad).OnComplete (
			()=>
			{
				CheckPointCreator.Instance.Deactivate(this);
			});

		oldCheckPoint.ownTransform.position = curCheckPoint.ownTransform.position;
	}
}

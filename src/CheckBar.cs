/*
 * Checks each frame how far the bar is from the active checkpoints. It locks onto the first
 * colliding one within 0.7 units, and if that point moves back out of range while still marked, it
 * switches the game to eResult. Circle clears the lock on scoring, so a point ends the game only
 * if it passes unscored. Game-state changes fade and stretch the bar in and out.
 */
using UnityEngine;
using DG.Tweening;

public class CheckBar : MonoBehaviour 
{
	// Components
	// ////////////////////////////
	public Circle circle;
	public CheckPoint targetCheckPoint;
	public SpriteRenderer ownSpriteRenderer;
	public Transform ownTransform;
	public CheckState checkState;

	public bool isChecked = false;

	void Awake()
	{
		GameManager.Instance.onGameStateChange += OnGameStateChange;
		targetCheckPoint = null;
	}
	
	void Update () 
	{
		if (targetCheckPoint == null)
		{
			for (int i = 0; i < CheckPointCreator.Instance.checkPointList.Count; i++) 
			{
				
				if (CheckPointCreator.Instance.checkPointList [i].isCollide == false)
					continue;

				float distance = Vector2.Distance (ownTransform.position, CheckPointCreator.Instance.checkPointList [i].transform.position);

				if (distance <= 0.7f) 
				{
					targetCheckPoint = CheckPointCreator.Instance.checkPointList [i];

					isChecked = true;
					targetCheckPoint.isCollideWithBar = true;

					return;
				}
			}
		}
		else
		{
			float distance = Vector2.Distance (ownTransform.position, targetCheckPoint.transform.position);

			if (distance > 0.7f) 
			{
				// Both flags must still be set: Circle's scoring clears isChecked, and the
				// checkpoint's Deactivate clears isCollideWithBar.
				if (isChecked == true && targetCheckPoint.isCollideWithBar == true)
				{
					GameManager.Instance.CurGameState = GameState.eResult;
				}

				isChecked = false;
			}
		}
	}

	void OnGameStateChange (GameState _state) 
	{
		switch (_state) 
		{
		case GameState.eStandBy:

			// Hidden with zero alpha and zero vertical scale, so eGame can grow it back to full
			// over one second.
			ownSpriteRenderer.color = new Color (1f, 1f, 1f, 0f);
			ownTransform.localScale = new Vector3 (1f, 0f, 1f);

			break;

		case GameState.eGame:

			ownSpriteRenderer.DOFade (1f, 1f);
			ownTransform.DOScaleY (1f, 1f);
			break;

		case GameState.eGameOver:
			break;

		case GameState.eResult:
			ownSpriteRenderer.DOFade (0f, 1f).SetDelay(1f);
			break;

		case GameState.eRest:
			ownSpriteRenderer.DOFade (0f, 1f);
			break;
		}
	}
}

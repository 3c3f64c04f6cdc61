/*
 * Spins the inner and outer rings and decides where the next checkpoints go. Game-state events
 * fade and scale the rings and start or stop the TurnUpdate coroutine. Score events deactivate the
 * checkpoint the bar holds and turn the ring the way that checkpoint points. Each assignment to
 * CurState calls OnCircleStateChange, which asks CheckPointCreator for a new batch placed from
 * leftDegree or rightDegree. TurnUpdate eases curSpeed toward targetSpeed every frame and turns
 * the outer ring, with the inner ring at a tenth of that speed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

public class Circle : MonoBehaviour 
{
	public enum State
	{
		eStay,
		eTurnRight,
		eTurnLeft
	}

	// Components
	// ///////////////
	public Sprite circle_inner;
	public Sprite circle_inner_touched;
	public Sprite circle_outer;
	public Sprite circle_outer_touched;
	public MoneyParticleCreator moneyParticleCreator;
	public CheckPointCreator checkPointCreator;
	public CheckBar checkBar;

	public SpriteRenderer outerCircleSpriteRenderer;
	public SpriteRenderer innerCircleSpriteRenderer;

	public Transform innerCircleTransform;
	public Transform outerCircleTransform;

	public float targetSpeed;

	State curState;

	/// <summary>
	/// Rotation axis for TurnUpdate: positive z for left turns, negative z for right turns, zero
	/// when stopped.
	/// </summary>
	Vector3 turnDirection;

	/// <summary>
	/// Start angles for checkpoint batches. ReturnToGame moves each one 7 degrees toward zero per
	/// call, within -100 to -40 and 40 to 100.
	/// </summary>
	[SerializeField] float rightDegree;
	[SerializeField] float leftDegree;

	float curSpeed;

	public State CurState
	{
		get
		{
			return curState;
		}

		// Runs OnCircleStateChange even when the value is unchanged, so each assignment can place
		// a new batch.
		set
		{
			curState = value;
			OnCircleStateChange (value);
		}
	}

	void Awake()
	{
		GameManager.Instance.onGameStateChange += OnGameStateChange;
		GameManager.Instance.onScoreChange += OnScoreChange;	
	}

	void OnEnable()
	{		
		CurState = State.eStay;
		rightDegree = -100f;
		leftDegree = 100f;
		StartCoroutine ("TurnUpdate");
	}

	void OnGameStateChange(GameState _state)
	{
		switch (_state) 
		{
		case GameState.eStandBy:
			outerCircleSpriteRenderer.color = new Color (1f, 1f, 1f, 0f);
			innerCircleSpriteRenderer.color = new Color (1f, 1f, 1f, 0f);

			break;

		case GameState.eGame:

			outerCircleTransform.localScale = Vector3.one * 1.5f;

			outerCircleTransform.DOScale (1f, 1f).SetEase(Ease.InOutQuad);
			outerCircleSpriteRenderer.DOFade(1f, 1f).SetEase(Ease.InOutQuad);
			innerCircleSpriteRenderer.DOFade(1f, 1f).SetEase(Ease.InOutQuad);

			// Starts turning only after the one-second fade-in.
			Invoke ("ReturnToGame", 1f);

			break;

		case GameState.eGameOver:

			outerCircleSpriteRenderer.DOFade (0f, 1f).SetEase(Ease.InOutQuad);
			innerCircleSpriteRenderer.DOFade (0f, 1f).SetEase(Ease.InOutQuad);

			break;

		case GameState.eRest:

			DeactivateAll ();

			AudioManager.Instance.PlayEffect ("Rest", 1f);

			// Restarting TurnUpdate resets curSpeed to zero after its one-second wait.
			StopCoroutine ("TurnUpdate");

			StartCoroutine ("TurnUpdate");

			// ReturnToGame sets targetSpeed back to 150 on the next eGame.
			targetSpeed += 10f;

			innerCircleSpriteRenderer.DOFade (0f, 1f).SetEase(Ease.InOutQuad);

			outerCircleTransform.DOScale (2f, 1f).SetEase(Ease.InOutQuad);
			outerCircleSpriteRenderer.DOFade (0f, 1f).SetEase(Ease.InOutQuad);

			break;

		case GameState.eResult:

			StopCoroutine ("TurnUpdate");

			outerCircleSpriteRenderer.DOFade (0f, 1f).SetEase(Ease.InOutQuad);
			innerCircleSpriteRenderer.DOFade (0f, 1f).SetEase(Ease.InOutQuad);

			// Checkpoints are removed only once the one-second fade has ended.
			Invoke ("DeactivateAll", 1f);

			break;
		}
	}

	void ReturnToGame()
	{
		bool isRight = Util.GetRandomBool ();

		if (isRight == true) 
		{
			// Example: from -100 and 100, the first call gives -93 and 93. After nine calls they
			// sit at the clamps, -40 and 40.
			rightDegree += 7f;
			rightDegree = Mathf.Clamp (rightDegree, -100f, -40f);
			leftDegree -= 7f;
			leftDegree = Mathf.Clamp (leftDegree, 40f, 100f);

			CurState = State.eTurnRight;
			targetSpeed = 150f;
		}
		else 
		{
			rightDegree += 7f;
			rightDegree = Mathf.Clamp (rightDegree, -100f, -40f);
			leftDegree -= 7f;
			leftDegree = Mathf.Clamp (leftDegree, 40f, 100f);

			CurState = State.eTurnLeft; 
			targetSpeed = 150f;
		}
	}

	void DeactivateAll()
	{
		checkPointCreator.DeactivateAll ();
	}

	void OnScoreChange(int _score)
	{
		// Scores of zero or below skip all of this, so no held checkpoint is needed for them.
		if (_score <= 0)
			return;

		checkBar.isChecked = false;

		// Kept before the bar's reference is cleared, because its direction decides the turn
		// below.
		CheckPoint checkPoint = checkBar.targetCheckPoint;

		checkBar.targetCheckPoint.Deactivate ();
		checkBar.targetCheckPoint = null;

		innerCircleSpriteRenderer.sprite = circle_inner_touched;
		outerCircleSpriteRenderer.sprite = circle_outer_touched;

		DataManager.Instance.Money += 1;

		moneyParticleCreator.Activate (checkBar.transform.position, Color.red);

		Invoke ("RestoreSprite", 0.2f);

		// During eRest the ring keeps its state, so no new batch is requested.
		if (GameManager.Instance.CurGameState == GameState.eRest)
			return;
		
		if (checkPoint.direction == 1) 
		{
			CurState = State.eTurnRight;
		}
		else if (checkPoint.direction == -1) 
		{
			CurState = State.eTurnLeft;
		}
	}

	void RestoreSprite()
	{
		innerCircleSpriteRenderer.sprite = circle_inner;
		outerCircleSpriteRenderer.sprite = circle_outer;
	}

	void OnCircleStateChange(State _state)
	{
		int randomDeg = 10;

		switch (_state) 
		{
		case State.eStay:

			break;

		case State.eTurnLeft:

			turnDirection = new Vector3 (0f, 0f, 1f);

			// Integer division comes first: with Score 10 and particleCount 7 this is 1 + 1 = 2,
			// so randomDeg is 30.
			if (GameManager.Instance.Score / GameManager.Instance.curMagic.particleCount + 1 == 1)
			{
				int select = Random.Range (0, 3);
				if (select == 0) 
				{
					randomDeg = 35;
				} 
				else if (select == 1) 
				{
					randomDeg = 25;
				} 
				else if (select == 2) 
				{
					randomDeg = 10;
				}
			}
			else if (GameManager.Instance.Score / GameManager.Instance.curMagic.particleCount + 1 == 2) 
			{
				randomDeg = 30;
			}
			else
			{
				randomDeg = 10;
			}

			// Random.Range with ints leaves out its upper bound unless both bounds are equal, so
			// the batch size runs from 1 to one below the clamped stage, and is 1 when that stage
			// is 1. A coin flip picks the start as leftDegree or leftDegree minus randomDeg.
			checkPointCreator.Activate (-1, Random.Range (1, Mathf.Clamp (GameManager.Instance.Score / GameManager.Instance.curMagic.particleCount + 1, 1, 5)), (Util.GetRandomBool () ? leftDegree : leftDegree - randomDeg));

			break;

		case State.eTurnRight:

			turnDirection = new Vector3 (0f, 0f, -1f);

			if (GameManager.Instance.Score / GameManager.Instance.curMagic.particleCount + 1 == 1)
			{
				// On the first stage, a right turn picks 35 two times in ten, 25 two times in ten
				// and 10 six times in ten. A left turn picks each of the three equally.
				int select = Random.Range (0, 10);
				if (select == 0 || select == 1) 
				{
					randomDeg = 35;
				} 
				else if (select == 2 || select == 3) 
				{
					randomDeg = 25;
				} 
				else if (select >= 4) 
				{
					randomDeg = 10;
				}
			}
			else if (GameManager.Instance.Score / GameManager.Instance.curMagic.particleCount + 1 == 2) 
			{
				randomDeg = 30;
			}
			else
			{
				randomDeg = 10;
			}
				
			checkPointCreator.Activate (1, Random.Range (1, Mathf.Clamp (GameManager.Instance.Score / GameManager.Instance.curMagic.particleCount, 1, 5)), (Util.GetRandomBool() ? rightDegree : rightDegree + randomDeg));

			break;
		}
	}

	IEnumerator TurnUpdate()
	{
		yield return new WaitForSeconds (1f);
		turnDirection = Vector3.zero;

		curSpeed = 0f;

		while (true) 
		{
			if (CurState == State.eStay) 
			{
				// In eStay the ring slows down and stops once its speed falls to 0.01 or below.
				curSpeed = curSpeed - targetSpeed * Time.deltaTime;

				if (curSpeed <= 0.01f) 
				{
					curSpeed = 0f;
					turnDirection = Vector3.zero;
				}
			} 
			else if(CurState == State.eTurnRight) 
			{
				// Speed rises by targetSpeed per second, so with 150 the ring reaches full speed
				// in about one second.
				if (curSpeed < targetSpeed) {
					curSpeed = curSpeed + targetSpeed * Time.deltaTime;
				} 
				else 
				{
					curSpeed = targetSpeed;
				}
			}
			else if(CurState == State.eTurnLeft)
			{
				if (curSpeed < targetSpeed) {
					curSpeed = curSpeed + targetSpeed * Time.deltaTime;
				} 
				else 
				{
					curSpeed = targetSpeed;
				}
			}
			outerCircleTransform.localEulerAngles += turnDirection * curSpeed * Time.deltaTime;
			innerCircleTransform.localEulerAngles += turnDirection * curSpeed * 0.1f * Time.deltaTime;

			yield return null;
		}
	}
}

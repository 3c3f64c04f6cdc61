using UnityEngine;
using Xunit;

/// <summary>
/// Plays the example's Game scene frame by frame, tapping as a player would.
/// </summary>
public class GameTests
{
	/// <summary>
	/// Every Frame call advances the clock by this one step.
	/// </summary>
	const float frameTime = 1f / 60f;

	/// <summary>
	/// Read fresh each time: after a restart, the old GameManager is no longer the instance.
	/// </summary>
	static GameManager Game
	{
		get { return GameManager.Instance; }
	}

	static int Live
	{
		get { return Scenes.LiveCheckPoints (); }
	}

	internal static void Start(string _magic)
	{
		Scenes.Register (_magic);
		Engine.LoadScene (0);
		Engine.Frame (frameTime);
	}

	internal static void Tap()
	{
		Engine.Tap ();
		Engine.Frame (frameTime);
	}

	/// <summary>
	/// Steps frames while time is left and the condition is false, then returns the condition's
	/// last value, so a timeout gives false. A 0.1 s wait is about six frames.
	/// </summary>
	static bool WaitUntil(System.Func<bool> _condition, float _seconds)
	{
		for (float t = 0f; t < _seconds && _condition () == false; t += frameTime)
			Engine.Frame (frameTime);
		return _condition ();
	}

	static void Wait(float _seconds)
	{
		// The condition never holds, so the full time always runs out.
		WaitUntil (() => false, _seconds);
	}

	/// <summary>
	/// Waits until the bar holds a checkpoint, then taps.
	/// </summary>
	static void Catch()
	{
		Assert.True (WaitUntil (() => Game.checkBar.isChecked, 10f));
		Tap ();
	}

	[Fact]
	public void ACatchScoresPaysACoinAndTheBatchEndTurnsTheRing()
	{
		Start ("Fire");
		Assert.Equal (GameState.eStandBy, Game.CurGameState);
		// Three seconds on the title screen must not start a round; only the tap does.
		Wait (3f);
		Tap ();
		Assert.Equal (GameState.eGame, Game.CurGameState);

		// The ring held still on the title screen, so its first turn starts slowly from rest in the turn's direction.
		Circle circle = Game.checkBar.circle;
		Assert.True (WaitUntil (() => circle.CurState != Circle.State.eStay, 2f));
		float angle = circle.outerCircleTransform.localEulerAngles.z;
		Wait (0.1f);
		// Wraps the change into the range -180 to 180: a turn from 350 to 5 degrees gives (5 - 350
		// + 540) % 360 - 180 = 15.
		float turned = (circle.outerCircleTransform.localEulerAngles.z - angle + 540f) % 360f - 180f;
		// The sign is flipped for a right turn, so a slow start in either direction reads as 0 to
		// 2 degrees in 0.1 s.
		Assert.InRange (circle.CurState == Circle.State.eTurnRight ? -turned : turned, 0f, 2f);

		Assert.True (WaitUntil (() => Game.checkBar.isChecked, 10f));
		Assert.Equal (1, Live);
		Circle.State turn = Game.checkBar.circle.CurState;
		CheckPoint caught = Game.checkBar.targetCheckPoint;
		float money = DataManager.Instance.Money;
		Tap ();

		Assert.Equal (1, Game.Score);
		Assert.Equal (money + 1f, DataManager.Instance.Money);
		Assert.Equal (((int)money + 1).ToString (), Scenes.uiManager.moneyText.text);
		// A catch must reverse the ring's turn.
		Assert.NotEqual (turn, Game.checkBar.circle.CurState);
		Assert.Equal (1, Live);
		Wait (0.2f);
		// By 0.2 s after the catch, the caught checkpoint must be back in the creator's queue.
		Assert.Contains (caught, CheckPointCreator.Instance.checkPointQueue);
	}

	[Fact]
	public void AMissEndsTheRoundAndATapRestartsWithTheMoneyKept()
	{
		Start ("Fire");
		Tap ();
		Catch ();
		// The next checkpoint is left untapped, so once it is passed the round must reach eResult
		// within a second.
		Assert.True (WaitUntil (() => Game.checkBar.isChecked, 10f));
		Assert.True (WaitUntil (() => Game.CurGameState == GameState.eResult, 1f));
		Wait (1.1f);
		Assert.Equal (0, Live);

		float money = DataManager.Instance.Money;
		GameManager ended = Game;
		Tap ();
		// The tap on the result screen reloads, so the new instance is waited for and given one
		// more frame before its state is read.
		Assert.True (WaitUntil (() => Game != ended, 0.1f));
		Engine.Frame (frameTime);
		Assert.Equal (GameState.eStandBy, Game.CurGameState);
		Assert.Equal (money, DataManager.Instance.Money);
		Assert.Equal (((int)money).ToString (), Scenes.uiManager.moneyText.text);
	}

	[Fact]
	public void ACompletedStageRestsAndTheRestAtTopScoreEndsTheGame()
	{
		Start ("Fire");
		Tap ();
		for (int i = 0; i < Game.curMagic.particleCount; i++)
			Catch ();
		Assert.Equal (GameState.eRest, Game.CurGameState);
		Assert.Equal (0, Live);
		Wait (2f);
		Assert.Equal (0, Live);

		Tap ();
		Assert.Equal (GameState.eGame, Game.CurGameState);
		Assert.True (WaitUntil (() => Live > 0, 2f));

		// With the top score at twice a stage's count, the second stage reaches it, and the tap at
		// rest ends the game instead of starting another stage.
		Game.curMagic.info.topScore = 2 * Game.curMagic.particleCount;
		for (int i = 0; i < Game.curMagic.particleCount; i++)
			Catch ();
		Assert.Equal (GameState.eRest, Game.CurGameState);
		Tap ();
		Assert.Equal (GameState.eGameOver, Game.CurGameState);
	}

	[Fact]
	public void CheckPointCreatorMarksTheTurnRefusesABatchWhileOneIsLiveAndPoolsACheckPointOnce()
	{
		Start ("Fire");
		CheckPointCreator creator = CheckPointCreator.Instance;
		// Three checkpoints go live and only the last carries the turn-point sprite. A second
		// Activate while they are live must add none.
		creator.Activate (-1, 3, 100f);
		Assert.Equal (3, Live);
		for (int i = 0; i < 3; i++) 
		{
			CheckPoint batched = creator.checkPointList [i];
			Sprite sprite = i == 2 ? batched.sprite_turnpoint : batched.sprite_checkpoint;
			Assert.Same (sprite, batched.curCheckPoint.ownSpriteRenderer.sprite);
			Assert.Same (sprite, batched.oldCheckPoint.ownSpriteRenderer.sprite);
		}
		creator.Activate (1, 2, -100f);
		Assert.Equal (3, Live);

		CheckPoint checkPoint = creator.checkPointList [0];
		checkPoint.Deactivate ();
		// Deactivating twice must return the checkpoint to the queue only once.
		checkPoint.Deactivate ();
		Wait (0.2f);
		Assert.Equal (8, creator.checkPointQueue.Count);
	}
}

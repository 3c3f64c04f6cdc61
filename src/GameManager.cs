using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Holds the round's state and score and turns each tap into the next step of the round.
/// </summary>
public class GameManager : MonoBehaviour 
{
	// Components
	// ////////////////////////////
	public static GameManager Instance;
	public Magic curMagic;
	public CheckBar checkBar;

	public event System.Action<GameState> onGameStateChange;
	public event System.Action<int> onScoreChange;

	GameState curGameState;
	int score;

	public GameState CurGameState
	{
		get { return curGameState; }
		// Every assignment fires onGameStateChange, even when the value does not change.
		set
		{
			curGameState = value;
			if (onGameStateChange != null)
				onGameStateChange (value);
		}
	}

	public int Score
	{
		get { return score; }
		set
		{
			score = value;
			curMagic.OwnScore = value;
			if (onScoreChange != null)
				onScoreChange (value);
		}
	}

	void Awake()
	{
		Instance = this;
	}

	void Start()
	{
		CurGameState = GameState.eStandBy;
	}

	void Update()
	{
		if (Input.GetMouseButtonDown (0) == false)
			return;

		switch (curGameState) 
		{
		case GameState.eStandBy:
			curMagic.gameObject.SetActive (true);
			Score = 0;
			CurGameState = GameState.eGame;
			break;

		case GameState.eGame:
			if (checkBar.isChecked == false)
				break;

			// The rest is announced before the score, so Circle clears the ring and turns it no more.
			if ((score + 1) % curMagic.particleCount == 0)
				CurGameState = GameState.eRest;

			Score = score + 1;
			break;

		case GameState.eRest:
			CurGameState = (score >= curMagic.info.topScore) ? GameState.eGameOver : GameState.eGame;
			break;

		case GameState.eResult:
		case GameState.eGameOver:
			// Scene 1 is the Loading scene, which loads the game anew.
			SceneManager.LoadScene (1);
			break;
		}
	}
}

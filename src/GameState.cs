/// <summary>
/// Phases of a round, announced by GameManager.onGameStateChange.
/// </summary>
public enum GameState
{
	eStandBy,
	eGame,
	eGameOver,
	eResult,
	eRest
}

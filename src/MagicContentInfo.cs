/// <summary>
/// Per-magic settings; topScore is the score at which a rest ends the game.
/// </summary>
[System.Serializable]
public class MagicContentInfo 
{
	public int topScore;
}

using Xunit;

public class MagicTests
{
	/// <summary>
	/// Once started, a score in a band lights and scales that band's layers (those from bandStart
	/// up) beside the starting ones and no others; a score past the last band lights nothing new.
	/// </summary>
	[Theory]
	[InlineData ("Blood", 20, new[] { 0, 1, 4, 5 }, 4, 100)]
	[InlineData ("CombineMagic", 30, new[] { 0, 2 }, 2, 101)]
	[InlineData ("Dark", 15, new[] { 0, 1, 2 }, 1, 100)]
	[InlineData ("Fire", 30, new[] { 0, 1, 3 }, 3, 100)]
	[InlineData ("Heart", 50, new[] { 0, 1, 5 }, 5, 100)]
	[InlineData ("Holy", 20, new[] { 0, 1, 2, 6, 7, 8 }, 6, 100)]
	[InlineData ("Ice", 20, new[] { 0, 1, 3, 4, 5 }, 3, 100)]
	[InlineData ("Lightning", 45, new[] { 0, 3, 4 }, 3, 100)]
	[InlineData ("Nature", 105, new[] { 0, 1, 12, 13, 14, 15 }, 12, 111)]
	[InlineData ("Poison", 90, new[] { 0, 6, 7 }, 6, 100)]
	[InlineData ("Rock", 5, new[] { 0, 1 }, 0, 100)]
	public void EachMagicLightsOnlyTheBandOfItsScore(string _magic, int _score, int[] _lit, int _bandStart, int _pastLastBand)
	{
		GameTests.Start (_magic);
		GameTests.Tap ();
		Magic magic = GameManager.Instance.curMagic;

		magic.OwnScore = _score;
		Assert.Equal (_lit, Scenes.LitLayers (magic));
		// The example's layers scale maxParticles by 3 a point; CombineMagic's parents take half the score.
		int scaled = magic is CombineMagic ? _score / 2 : _score;
		foreach (int layer in _lit)
		{
			if (layer >= _bandStart)
				Assert.Equal (1 + scaled * 3, magic.particleList [layer].main.maxParticles);
		}

		magic.OwnScore = _pastLastBand;
		Assert.Equal (_lit, Scenes.LitLayers (magic));
	}
}

// Plays the game from a terminal: `tap` presses the screen for one frame, `wait SECONDS` runs
// frames; after each command one line shows the state of the game.
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public static class Program
{
	const float frameTime = 1f / 60f;

	public static int Main(string[] _args)
	{
		// With no argument the magic is "Fire". Any value not in Scenes.magicNames stops here with
		// exit code 2, because MakeMagic looks the class up by this exact name.
		string magic = _args.Length > 0 ? _args[0] : "Fire";
		if (System.Array.IndexOf (Scenes.magicNames, magic) < 0) 
		{
			System.Console.Error.WriteLine ("unknown magic '" + magic + "'; one of: " + string.Join (", ", Scenes.magicNames));
			return 2;
		}

		Scenes.Register (magic);
		// Register must come first: LoadScene runs the builder stored for index 0, which builds
		// the Game scene.
		Engine.LoadScene (0);

		string line;
		while ((line = System.Console.ReadLine ()) != null) 
		{
			string[] words = line.Split (new[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				continue;

			if (words[0] == "tap") 
			{
				Engine.Tap ();
				// Tap only sets the press flag. This Frame is the one whose Update sees it, and
				// Frame clears the flag at its end.
				Engine.Frame (frameTime);
			}
			else if (words[0] == "wait" && words.Length > 1 && float.TryParse (words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds)) 
			{
				// Seconds are rounded to whole frames: "wait 0.5" gives 0.5 / (1/60) = 30 frames.
				// "wait 0.005" gives 0.3, which rounds to 0 frames, but the status line still
				// prints.
				for (int i = 0; i < Mathf.RoundToInt (seconds / frameTime); i++)
					Engine.Frame (frameTime);
			}
			else 
			{
				System.Console.WriteLine ("commands: tap | wait SECONDS");
				// An unknown or malformed command prints the usage and skips the status line.
				continue;
			}
			System.Console.WriteLine (Status ());
		}
		return 0;
	}

	/// <summary>
	/// Reads the singletons that Awake sets in the current scene, so it is only valid after
	/// LoadScene. The ring value is the outer circle's z angle, cut to an int.
	/// </summary>
	static string Status()
	{
		GameManager gameManager = GameManager.Instance;
		CheckPointCreator checkPointCreator = CheckPointCreator.Instance;
		AudioClip sound = AudioManager.Instance.ownAudioSource.lastClip;

		List<int> layers = Scenes.LitLayers (gameManager.curMagic);

		return string.Format (CultureInfo.InvariantCulture, "t={0:F2} state={1} score={2} money={3} text={4} ring={5} live={6} bar={7} layers={8} sound={9}",
			Time.time, gameManager.CurGameState, gameManager.Score, DataManager.Instance.Money, Scenes.uiManager.moneyText.text,
			(int)checkPointCreator.outerCircleTransform.localEulerAngles.z, Scenes.LiveCheckPoints (),
			gameManager.checkBar.isChecked ? "locked" : "free", layers.Count > 0 ? string.Join (",", layers) : "-", sound == null ? "-" : sound.name);
	}
}

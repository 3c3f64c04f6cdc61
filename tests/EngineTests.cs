using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class EngineTests
{
	[Fact]
	public void ParticleIncreaseWritesEachPropertyFromTheScoreUntilNone()
	{
		// The GameObject is built with a ParticleSystem already on it, so the GetComponent on the
		// next line finds that system before ParticleIncrease is configured.
		ParticleIncrease increase = new GameObject ("Layer", typeof(ParticleSystem)).AddComponent<ParticleIncrease> ();
		increase.ownParticleSystem = increase.GetComponent<ParticleSystem> ();
		increase.ownParticleIncreaseType = new[] { ParticleIncreaseType.eRateOverTime, ParticleIncreaseType.eMaxParticles, ParticleIncreaseType.eStartLifeTime,
			ParticleIncreaseType.eStartSizeMinMax, ParticleIncreaseType.eBurstMinMax, ParticleIncreaseType.eNone, ParticleIncreaseType.eStartSize };
		increase.startValue = 2;
		increase.floatValue = new[] { 0.5f, 2f };
		increase.intValue = new[] { 3, 4 };
		ParticleSystem.MainModule main = increase.ownParticleSystem.main;
		ParticleSystem.EmissionModule emission = increase.ownParticleSystem.emission;
		// eStartSize sits after eNone in the kind list, so its constant must come through every
		// Increase below unchanged.
		float sizeBefore = main.startSize.constant;

		increase.Increase (10);
		Assert.Equal (8f, emission.rateOverTime.constant);
		Assert.Equal (31, main.maxParticles);
		Assert.Equal ((6f, 21f), (main.startLifetime.constantMin, main.startLifetime.constantMax));
		Assert.Equal ((6f, 21f), (main.startSize.constantMin, main.startSize.constantMax));
		Assert.Equal ((31, 41), ((int)emission.GetBurst (0).minCount, (int)emission.GetBurst (0).maxCount));
		Assert.Equal (sizeBefore, main.startSize.constant);

		// A score of 1000 must leave the rate at 200. After that, a negative first float must
		// bring it to 0 rather than below.
		increase.Increase (1000);
		Assert.Equal (200f, emission.rateOverTime.constant);
		increase.floatValue = new[] { -1f, 2f };
		increase.Increase (10);
		Assert.Equal (0f, emission.rateOverTime.constant);

		// With the int values emptied and one float of 0.5, a score of 10 is expected to give 6
		// for both maxParticles and startSize.
		increase.ownParticleIncreaseType = new[] { ParticleIncreaseType.eMaxParticles, ParticleIncreaseType.eStartSize };
		increase.intValue = new int[0];
		increase.floatValue = new[] { 0.5f };
		increase.Increase (10);
		Assert.Equal (6, main.maxParticles);
		Assert.Equal (6f, main.startSize.constant);
	}

	[Fact]
	public void DebugLogReachesTheConsoleAndAssertThrows()
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter ();
		// Output is restored in finally, so a Log that throws cannot leave later tests writing
		// into this buffer.
		Console.SetOut (output);
		try
		{
			Debug.Log ("logged");
		}
		finally
		{
			Console.SetOut (console);
		}
		Assert.Contains ("logged", output.ToString ());
		// Unity's Debug.Assert only logs on a false condition; here it is expected to throw.
		Assert.ThrowsAny<Exception> (() => Debug.Assert (false));
	}
}

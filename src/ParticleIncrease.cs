/*
 * Scales a particle system's settings from a score. Increase walks the configured
 * ParticleIncreaseType entries in order and rewrites one setting per entry, using floatValue or
 * intValue as the rate per point.
 */
using UnityEngine;

public enum ParticleIncreaseType
{
	eNone,
	eRateOverTime,
	eMaxParticles,
	eStartLifeTime,
	eStartSize,
	eStartSizeMinMax,
	eBurstMinMax
}

public class ParticleIncrease : MonoBehaviour 
{
	public ParticleSystem ownParticleSystem;
	public ParticleIncreaseType[] ownParticleIncreaseType;
	public int startValue;
	public float[] floatValue;
	public int[] intValue;
	
	public void Increase (int _score ) 
	{
		ParticleSystem.MainModule mainModule = ownParticleSystem.main;
		ParticleSystem.EmissionModule emissionModule = ownParticleSystem.emission;
		ParticleSystem.MinMaxCurve startSizeCurve = mainModule.startSize;
		
		for(int i = 0; i < ownParticleIncreaseType.Length; i++)
		{
			switch (ownParticleIncreaseType [i])
			{
			case ParticleIncreaseType.eNone:
				// eNone ends the whole call, so any entries after it are skipped.
				return;
			case ParticleIncreaseType.eRateOverTime:
				// For example, startValue 5, floatValue[0] 0.5 and score 20 give 1+5+10 = 16 per
				// second; results are clamped to 0–200.
				emissionModule.rateOverTime = Mathf.Clamp( 1 + startValue+ _score * floatValue[0],0,200);
				break;
			case ParticleIncreaseType.eMaxParticles:
				// intValue takes priority when it is non-empty; if both arrays are empty, max
				// particles is left unchanged.
				if (intValue.Length>0)
				{
					mainModule.maxParticles = 1 + _score * intValue [0];
				}
				else if(floatValue.Length > 0)
				{
					mainModule.maxParticles = 1 + Mathf.RoundToInt(_score * floatValue [0]);
				}
				break;
			case ParticleIncreaseType.eStartLifeTime:
				mainModule.startLifetime = new ParticleSystem.MinMaxCurve(1 + _score * floatValue [0], 1 +  _score * floatValue [1]);
				break;
			case ParticleIncreaseType.eStartSize:
				// startSizeCurve is a copy, so it must be assigned back before the change takes
				// effect.
				startSizeCurve.constant = 1 + _score * floatValue [0];
				mainModule.startSize = startSizeCurve;
				break;
			case ParticleIncreaseType.eStartSizeMinMax:
				startSizeCurve.constantMin = 1 + _score * floatValue [0];
				startSizeCurve.constantMax = 1 + _score * floatValue [1];
				mainModule.startSize = startSizeCurve;
				break;
			case ParticleIncreaseType.eBurstMinMax:
				// This replaces all existing bursts with a single burst; Convert.ToInt16 throws if
				// a count exceeds 32767.
				ParticleSystem.Burst[] burst = new ParticleSystem.Burst[1];
					if(intValue.Length > 0)
					{
						burst[0].minCount = System.Convert.ToInt16(1 + _score * intValue[0]);
						burst[0].maxCount = System.Convert.ToInt16(1 + _score * intValue[1]);
						emissionModule.SetBursts(burst);
					}
				break;
			}
		}
	}
}

// Stand-in for Unity's rendering, audio, particle and UI components, not Unity's own code: they hold
// the values the game sets, for the host to show, and draw or play nothing.
namespace UnityEngine
{
	public class Sprite : Object
	{
	}

	public class SpriteRenderer : Component
	{
		public Color color = Color.white;
		public Sprite sprite;
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		/// <summary>
		/// The clip played last, for the host to show.
		/// </summary>
		public AudioClip lastClip;

		public void PlayOneShot(AudioClip _clip, float _volumeScale = 1f)
		{
			lastClip = _clip;
		}
	}

	public class ParticleSystem : Component
	{
		public struct MinMaxCurve
		{
			public float constant;
			public float constantMin;
			public float constantMax;

			public MinMaxCurve(float _constant)
			{
				constant = _constant;
				constantMin = 0f;
				constantMax = 0f;
			}

			public MinMaxCurve(float _min, float _max)
			{
				constant = 0f;
				constantMin = _min;
				constantMax = _max;
			}

			public static implicit operator MinMaxCurve(float _constant)
			{
				return new MinMaxCurve(_constant);
			}
		}

		public struct Burst
		{
			public short minCount;
			public short maxCount;
		}

		/// <summary>
		/// A handle onto its system: writing through a copy changes the system.
		/// </summary>
		public struct MainModule
		{
			readonly ParticleSystem system;

			internal MainModule(ParticleSystem _system)
			{
				system = _system;
			}

			public int maxParticles
			{
				get { return system.maxParticles; }
				set { system.maxParticles = value; }
			}

			public MinMaxCurve startLifetime
			{
				get { return system.startLifetime; }
				set { system.startLifetime = value; }
			}

			public MinMaxCurve startSize
			{
				get { return system.startSize; }
				set { system.startSize = value; }
			}
		}

		public struct EmissionModule
		{
			readonly ParticleSystem system;

			internal EmissionModule(ParticleSystem _system)
			{
				system = _system;
			}

			public MinMaxCurve rateOverTime
			{
				get { return system.rateOverTime; }
				set { system.rateOverTime = value; }
			}

			public void SetBursts(Burst[] _bursts)
			{
				system.bursts = (Burst[])_bursts.Clone();
			}

			public Burst GetBurst(int _index)
			{
				return system.bursts[_index];
			}
		}

		int maxParticles = 1000;
		MinMaxCurve startLifetime = 5f;
		MinMaxCurve startSize = 1f;
		MinMaxCurve rateOverTime = 10f;
		Burst[] bursts = new Burst[0];

		public bool isPlaying { get; private set; }

		public MainModule main
		{
			get { return new MainModule(this); }
		}

		public EmissionModule emission
		{
			get { return new EmissionModule(this); }
		}

		public void Play()
		{
			isPlaying = true;
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
	}
}

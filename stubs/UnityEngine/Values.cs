// Stand-in for Unity's value types and static services (vectors, colour, maths, random, time,
// input, player prefs, logging), not Unity's own code: only the members the game calls.
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float _x, float _y)
		{
			x = _x;
			y = _y;
		}

		public static float Distance(Vector2 _a, Vector2 _b)
		{
			return (float)System.Math.Sqrt((_a.x - _b.x) * (_a.x - _b.x) + (_a.y - _b.y) * (_a.y - _b.y));
		}

		public static implicit operator Vector2(Vector3 _vector)
		{
			return new Vector2(_vector.x, _vector.y);
		}

		public static implicit operator Vector3(Vector2 _vector)
		{
			return new Vector3(_vector.x, _vector.y, 0f);
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public static readonly Vector3 zero = new Vector3(0f, 0f, 0f);
		public static readonly Vector3 one = new Vector3(1f, 1f, 1f);

		public Vector3(float _x, float _y, float _z)
		{
			x = _x;
			y = _y;
			z = _z;
		}

		public static Vector3 Scale(Vector3 _a, Vector3 _b)
		{
			return new Vector3(_a.x * _b.x, _a.y * _b.y, _a.z * _b.z);
		}

		public static Vector3 operator +(Vector3 _a, Vector3 _b)
		{
			return new Vector3(_a.x + _b.x, _a.y + _b.y, _a.z + _b.z);
		}

		public static Vector3 operator -(Vector3 _a, Vector3 _b)
		{
			return new Vector3(_a.x - _b.x, _a.y - _b.y, _a.z - _b.z);
		}

		public static Vector3 operator *(Vector3 _a, float _d)
		{
			return new Vector3(_a.x * _d, _a.y * _d, _a.z * _d);
		}
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public static readonly Color red = new Color(1f, 0f, 0f, 1f);
		public static readonly Color white = new Color(1f, 1f, 1f, 1f);

		public Color(float _r, float _g, float _b, float _a)
		{
			r = _r;
			g = _g;
			b = _b;
			a = _a;
		}
	}

	public static class Mathf
	{
		public const float Deg2Rad = (float)(System.Math.PI / 180.0);

		public static float Clamp(float _value, float _min, float _max)
		{
			return _value < _min ? _min : (_value > _max ? _max : _value);
		}

		public static int Clamp(int _value, int _min, int _max)
		{
			return _value < _min ? _min : (_value > _max ? _max : _value);
		}

		public static float Repeat(float _t, float _length)
		{
			return Clamp(_t - (float)System.Math.Floor(_t / _length) * _length, 0f, _length);
		}

		public static float Cos(float _f)
		{
			return (float)System.Math.Cos(_f);
		}

		public static float Sin(float _f)
		{
			return (float)System.Math.Sin(_f);
		}

		public static float Abs(float _f)
		{
			return System.Math.Abs(_f);
		}

		public static int RoundToInt(float _f)
		{
			return (int)System.Math.Round(_f);
		}
	}

	public static class Random
	{
		static readonly System.Random generator = new System.Random();

		/// <summary>
		/// Excludes max; returns min when max is not above it.
		/// </summary>
		public static int Range(int _min, int _max)
		{
			return _max <= _min ? _min : generator.Next(_min, _max);
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }

		public static float time { get; internal set; }
	}

	public static class Input
	{
		internal static bool pressed;

		public static bool GetMouseButtonDown(int _button)
		{
			return _button == 0 && pressed;
		}
	}

	/// <summary>
	/// Kept in memory for the life of the process, so values outlive a scene load.
	/// </summary>
	public static class PlayerPrefs
	{
		/// <summary>
		/// Unlike Unity, which saves PlayerPrefs between runs, nothing here is written out, so
		/// values are lost when the process ends.
		/// </summary>
		static readonly Dictionary<string, float> floats = new Dictionary<string, float>();

		public static float GetFloat(string _key, float _defaultValue = 0f)
		{
			return floats.TryGetValue(_key, out float value) ? value : _defaultValue;
		}

		public static void SetFloat(string _key, float _value)
		{
			floats[_key] = _value;
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float _seconds)
		{
			seconds = _seconds;
		}
	}

	[System.AttributeUsage(System.AttributeTargets.Field)]
	public class SerializeField : System.Attribute
	{
	}

	/// <summary>
	/// Logs write to the console; there is no scene view, so lines and rays draw nothing.
	/// </summary>
	public static class Debug
	{
		/// <summary>
		/// Always true here; Unity gives false in a player that is not a development build.
		/// </summary>
		public static bool isDebugBuild
		{
			get { return true; }
		}

		public static void Log(object _message, Object _context = null)
		{
			System.Console.WriteLine(_message);
		}

		public static void LogError(object _message, Object _context = null)
		{
			System.Console.Error.WriteLine("Error: " + _message);
		}

		public static void LogWarning(object _message, Object _context = null)
		{
			System.Console.Error.WriteLine("Warning: " + _message);
		}

		public static void DrawLine(Vector3 _start, Vector3 _end, Color _color, float _duration, bool _depthTest)
		{
		}

		public static void DrawRay(Vector3 _start, Vector3 _dir, Color _color, float _duration, bool _depthTest)
		{
		}
	}
}

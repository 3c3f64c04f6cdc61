// Stand-in for the DOTween API, not DOTween's own code: the shortcuts, settings and eases the game
// calls, advanced by the engine stand-in once a frame.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	/// <summary>
	/// Only three eases exist in this stub; DOTween's own Ease enum has many more.
	/// </summary>
	public enum Ease
	{
		OutQuad,
		InOutQuad,
		InOutExpo
	}

	public delegate void TweenCallback();

	public static class DOTween
	{
		internal static readonly List<Tweener> tweens = new List<Tweener>();

		internal static void Step(float _deltaTime)
		{
			foreach (Tweener tweener in tweens.ToArray())
			{
				if (tweener.Step(_deltaTime))
					tweens.Remove(tweener);
			}
		}
	}

	/// <summary>
	/// Takes its start value once its delay is over, moves the value every frame over its duration,
	/// then calls OnComplete once.
	/// </summary>
	public class Tweener
	{
		readonly System.Func<Vector3> getter;
		readonly System.Action<Vector3> setter;
		readonly Vector3 endValue;
		readonly float duration;
		Vector3 startValue;
		bool started;
		float elapsed;
		float delay;
		Ease ease = Ease.OutQuad;
		TweenCallback onComplete;

		internal Tweener(System.Func<Vector3> _getter, System.Action<Vector3> _setter, Vector3 _endValue, float _duration)
		{
			getter = _getter;
			setter = _setter;
			endValue = _endValue;
			duration = _duration;
			DOTween.tweens.Add(this);
		}

		public Tweener SetEase(Ease _ease)
		{
			ease = _ease;
			return this;
		}

		public Tweener SetDelay(float _delay)
		{
			delay = _delay;
			return this;
		}

		public Tweener OnComplete(TweenCallback _action)
		{
			onComplete = _action;
			return this;
		}

		/// <summary>
		/// Tweens advance only when Engine.Frame calls DOTween.Step with the host's fixed
		/// deltaTime. Real DOTween is driven by Unity's own update loop and time.
		/// </summary>
		internal bool Step(float _deltaTime)
		{
			elapsed += _deltaTime;
			if (elapsed < delay)
				return false;
			if (started == false)
			{
				started = true;
				startValue = getter();
			}

			float t = duration <= 0f ? 1f : Mathf.Clamp((elapsed - delay) / duration, 0f, 1f);
			setter(startValue + (endValue - startValue) * Evaluate(t));
			if (t < 1f)
				return false;

			if (onComplete != null)
				onComplete();
			return true;
		}

		float Evaluate(float _t)
		{
			switch (ease)
			{
			case Ease.InOutQuad:
				return _t < 0.5f ? 2f * _t * _t : 1f - 2f * (1f - _t) * (1f - _t);
			case Ease.InOutExpo:
				if (_t <= 0f || _t >= 1f)
					return _t;
				return _t < 0.5f ? (float)System.Math.Pow(2, 20 * _t - 10) / 2f : 1f - (float)System.Math.Pow(2, 10 - 20 * _t) / 2f;
			default:
				return 1f - (1f - _t) * (1f - _t);
			}
		}
	}

	public static class ShortcutExtensions
	{
		public static Tweener DOFade(this SpriteRenderer _target, float _endValue, float _duration)
		{
			return new Tweener(() => new Vector3(_target.color.a, 0f, 0f), _value => _target.color.a = _value.x, new Vector3(_endValue, 0f, 0f), _duration);
		}

		public static Tweener DOScale(this Transform _target, float _endValue, float _duration)
		{
			return new Tweener(() => _target.localScale, _value => _target.localScale = _value, Vector3.one * _endValue, _duration);
		}

		public static Tweener DOScaleY(this Transform _target, float _endValue, float _duration)
		{
			return new Tweener(() => new Vector3(_target.localScale.y, 0f, 0f), _value => _target.localScale = new Vector3(_target.localScale.x, _value.x, _target.localScale.z), new Vector3(_endValue, 0f, 0f), _duration);
		}

		public static Tweener DOMove(this Transform _target, Vector3 _endValue, float _duration)
		{
			return new Tweener(() => _target.position, _value => _target.position = _value, _endValue, _duration);
		}
	}
}

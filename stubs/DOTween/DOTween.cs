// Stand-in for DOTween (DG.Tweening): the tween types, the static API (To, Kill), eases and loop types the game uses.
// Tweens are real: the engine stand-in's player loop steps them once per frame (Engine.LateStep).
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening
{
	public delegate void TweenCallback();

	public enum Ease
	{
		Linear, InSine, OutSine, InOutSine, InQuad, OutQuad, InOutQuad, InCubic, OutCubic, InOutCubic, InExpo, OutExpo, OutBack, OutElastic
	}

	public enum LoopType
	{
		Restart, Yoyo
	}

	public abstract class Tween
	{
		internal object id;
		internal UnityEngine.Object target;
		internal float duration, delay, elapsed, delayElapsed;
		internal Ease ease = Ease.OutQuad;
		internal int loops = 1;
		internal LoopType loopType;
		internal bool isIndependentUpdate, isSpeedBased, started, active = true;
		internal TweenCallback onStart, onPlay, onComplete;

		// Reads the start value (and turns a speed into a duration when speed based).
		internal abstract void Startup();

		// Sets the value at the eased position t (0 = start, 1 = end).
		internal abstract void Apply(float t);

		// Advances by dt; false once the tween is over.
		internal bool Update(float dt)
		{
			if (!active || ((object)target != null && target == null))
				return false;
			if (delayElapsed < delay)
			{
				delayElapsed += dt;
				if (delayElapsed < delay)
					return true;
				dt = delayElapsed - delay;
			}
			if (!started)
			{
				started = true;
				Startup();
				onStart?.Invoke();
				onPlay?.Invoke();
				if (!active)
					return false;
			}
			elapsed += dt;
			if (duration <= 0f || (loops >= 0 && elapsed >= duration * loops))
			{
				Complete();
				return false;
			}
			int loop = (int)(elapsed / duration);
			float t = elapsed / duration - loop;
			if (loopType == LoopType.Yoyo && loop % 2 == 1)
				t = 1f - t;
			Apply(Evaluate(ease, t));
			return active;
		}

		// Goes to the end value and runs OnComplete.
		internal void Complete()
		{
			if (!started)
			{
				started = true;
				Startup();
			}
			active = false;
			Apply(loopType == LoopType.Yoyo && loops > 0 && loops % 2 == 0 ? 0f : 1f);
			onComplete?.Invoke();
		}

		internal static float Evaluate(Ease ease, float t)
		{
			const float c1 = 1.70158f;
			switch (ease)
			{
				case Ease.InSine: return 1f - (float)Math.Cos(t * Math.PI / 2);
				case Ease.OutSine: return (float)Math.Sin(t * Math.PI / 2);
				case Ease.InOutSine: return -((float)Math.Cos(Math.PI * t) - 1f) / 2f;
				case Ease.InQuad: return t * t;
				case Ease.OutQuad: return 1f - (1f - t) * (1f - t);
				case Ease.InOutQuad: return t < 0.5f ? 2f * t * t : 1f - (-2f * t + 2f) * (-2f * t + 2f) / 2f;
				case Ease.InCubic: return t * t * t;
				case Ease.OutCubic: return 1f - (1f - t) * (1f - t) * (1f - t);
				case Ease.InOutCubic: return t < 0.5f ? 4f * t * t * t : 1f - (float)Math.Pow(-2f * t + 2f, 3) / 2f;
				case Ease.InExpo: return t <= 0f ? 0f : (float)Math.Pow(2, 10 * t - 10);
				case Ease.OutExpo: return t >= 1f ? 1f : 1f - (float)Math.Pow(2, -10 * t);
				case Ease.OutBack: return 1f + (c1 + 1f) * (t - 1f) * (t - 1f) * (t - 1f) + c1 * (t - 1f) * (t - 1f);
				case Ease.OutElastic: return t <= 0f ? 0f : t >= 1f ? 1f : (float)(Math.Pow(2, -10 * t) * Math.Sin((t * 10 - 0.75) * (2 * Math.PI / 3)) + 1);
				default: return t;
			}
		}
	}

	public abstract class Tweener : Tween
	{
	}

	public static class DOTween
	{
		static readonly List<Tween> tweens = new List<Tween>();

		static DOTween()
		{
			Engine.LateStep += Step;
			Engine.Resetting += tweens.Clear;
		}

		public static TweenerCore<float, float, FloatOptions> To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
		{
			return Add(new TweenerCore<float, float, FloatOptions>(getter, setter, endValue, duration, (a, b, t) => a + (b - a) * t, (a, b) => Math.Abs(b - a)));
		}

		public static TweenerCore<Vector2, Vector2, VectorOptions> To(DOGetter<Vector2> getter, DOSetter<Vector2> setter, Vector2 endValue, float duration)
		{
			return Add(new TweenerCore<Vector2, Vector2, VectorOptions>(getter, setter, endValue, duration, Vector2.LerpUnclamped, (a, b) => (b - a).magnitude));
		}

		public static TweenerCore<Vector3, Vector3, VectorOptions> To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
		{
			return Add(new TweenerCore<Vector3, Vector3, VectorOptions>(getter, setter, endValue, duration, Vector3.LerpUnclamped, (a, b) => (b - a).magnitude));
		}

		public static TweenerCore<Vector4, Vector4, VectorOptions> To(DOGetter<Vector4> getter, DOSetter<Vector4> setter, Vector4 endValue, float duration)
		{
			return Add(new TweenerCore<Vector4, Vector4, VectorOptions>(getter, setter, endValue, duration, Vector4.LerpUnclamped, (a, b) => (float)Math.Sqrt((b - a).sqrMagnitude)));
		}

		public static TweenerCore<Color, Color, ColorOptions> To(DOGetter<Color> getter, DOSetter<Color> setter, Color endValue, float duration)
		{
			return Add(new TweenerCore<Color, Color, ColorOptions>(getter, setter, endValue, duration, Color.LerpUnclamped, (a, b) => (float)Math.Sqrt(((Vector4)(b - a)).sqrMagnitude)));
		}

		// Stops the tweens with this id or target; with complete, they jump to their end and run OnComplete first.
		public static int Kill(object targetOrId, bool complete = false)
		{
			int n = 0;
			foreach (Tween t in tweens.ToArray())
			{
				if (!t.active || !(Equals(t.id, targetOrId) || ReferenceEquals(t.target, targetOrId)))
					continue;
				n++;
				if (complete)
					t.Complete();
				else
					t.active = false;
			}
			return n;
		}

		internal static T Add<T>(T tween) where T : Tween
		{
			tweens.Add(tween);
			return tween;
		}

		// Tweens created during a step start in the next one. A throwing getter, setter or callback drops its tween.
		static void Step(float scaledDt, float unscaledDt)
		{
			int n = tweens.Count;
			for (int i = 0; i < n && i < tweens.Count; i++)
			{
				Tween t = tweens[i];
				try
				{
					if (!t.Update(t.isIndependentUpdate ? unscaledDt : scaledDt))
						t.active = false;
				}
				catch (Exception e)
				{
					t.active = false;
					Debug.LogError(e);
				}
			}
			tweens.RemoveAll(t => !t.active);
		}
	}
}

namespace DG.Tweening.Core
{
	public delegate T DOGetter<out T>();

	public delegate void DOSetter<in T>(T pNewValue);

	// A tween of a value of type T1 (T2 and TPlugOptions only name the kind, as in DOTween).
	public class TweenerCore<T1, T2, TPlugOptions> : Tweener where TPlugOptions : struct
	{
		readonly DOGetter<T1> getter;
		readonly DOSetter<T1> setter;
		readonly Func<T1, T1, float, T1> calc;
		readonly Func<T1, T1, float> distance;
		readonly T1 endValue;
		T1 startValue;

		// calc(start, end, t) gives the value at eased position t; distance(start, end) serves speed-based tweens.
		internal TweenerCore(DOGetter<T1> getter, DOSetter<T1> setter, T1 endValue, float duration, Func<T1, T1, float, T1> calc, Func<T1, T1, float> distance)
		{
			this.getter = getter;
			this.setter = setter;
			this.endValue = endValue;
			this.duration = duration;
			this.calc = calc;
			this.distance = distance;
		}

		internal override void Startup()
		{
			startValue = getter();
			if (isSpeedBased)
				duration = duration > 0f ? distance(startValue, endValue) / duration : 0f;
		}

		internal override void Apply(float t)
		{
			setter(calc(startValue, endValue, t));
		}
	}
}

namespace DG.Tweening.Plugins.Options
{
	public struct FloatOptions
	{
	}

	public struct VectorOptions
	{
	}

	public struct ColorOptions
	{
	}
}

// Stand-in for DOTween's ShortcutExtensions (Transform and Material shortcuts) and TweenSettingsExtensions (the chain
// methods): the ones the game calls. A shortcut tween stops quietly once its Transform or Material is destroyed.
using System;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening
{
	public static class ShortcutExtensions
	{
		public static TweenerCore<Vector3, Vector3, VectorOptions> DOScale(this Transform target, Vector3 endValue, float duration)
		{
			return V3(target, () => target.localScale, x => target.localScale = x, endValue, duration);
		}

		public static TweenerCore<Vector3, Vector3, VectorOptions> DOScale(this Transform target, float endValue, float duration)
		{
			return DOScale(target, new Vector3(endValue, endValue, endValue), duration);
		}

		public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMove(this Transform target, Vector3 endValue, float duration)
		{
			return V3(target, () => target.localPosition, x => target.localPosition = x, endValue, duration);
		}

		// The one-axis moves change only that axis and leave the others as they are at each step.
		public static TweenerCore<float, float, FloatOptions> DOLocalMoveX(this Transform target, float endValue, float duration)
		{
			return Axis(target, () => target.localPosition.x, x => { Vector3 p = target.localPosition; p.x = x; target.localPosition = p; }, endValue, duration);
		}

		public static TweenerCore<float, float, FloatOptions> DOLocalMoveY(this Transform target, float endValue, float duration)
		{
			return Axis(target, () => target.localPosition.y, y => { Vector3 p = target.localPosition; p.y = y; target.localPosition = p; }, endValue, duration);
		}

		public static TweenerCore<float, float, FloatOptions> DOMoveY(this Transform target, float endValue, float duration, bool snapping = false)
		{
			return Axis(target, () => target.position.y, y => { Vector3 p = target.position; p.y = snapping ? (float)Math.Round(y) : y; target.position = p; }, endValue, duration);
		}

		// Rotations take the shortest way on each Euler axis.
		public static TweenerCore<Vector3, Vector3, VectorOptions> DORotate(this Transform target, Vector3 endValue, float duration)
		{
			return Euler(target, () => target.eulerAngles, x => target.eulerAngles = x, endValue, duration);
		}

		public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalRotate(this Transform target, Vector3 endValue, float duration)
		{
			return Euler(target, () => target.localEulerAngles, x => target.localEulerAngles = x, endValue, duration);
		}

		// Punches swing vibrato times around the start value, fading out; elasticity scales the swings back past it.
		public static TweenerCore<Vector3, Vector3, VectorOptions> DOPunchRotation(this Transform target, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1f)
		{
			return Wave(target, () => target.localEulerAngles, x => target.localEulerAngles = x, punch, duration, vibrato, true, elasticity);
		}

		public static TweenerCore<Vector3, Vector3, VectorOptions> DOPunchScale(this Transform target, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1f)
		{
			return Wave(target, () => target.localScale, x => target.localScale = x, punch, duration, vibrato, true, elasticity);
		}

		// Shakes oscillate vibrato times by the strength around the start value and end on it.
		public static TweenerCore<Vector3, Vector3, VectorOptions> DOShakeRotation(this Transform target, float duration, Vector3 strength, int vibrato = 10, float randomness = 90f, bool fadeOut = true)
		{
			// The randomness argument is ignored in this stub: the rotation swings back and forth
			// along the strength vector as a plain sine wave, whereas DOTween shakes toward random
			// directions whose spread is set by randomness.
			return Wave(target, () => target.localEulerAngles, x => target.localEulerAngles = x, strength, duration, vibrato, fadeOut, 1f);
		}

		public static TweenerCore<Vector3, Vector3, VectorOptions> DOShakePosition(this Transform target, float duration, float strength = 1f, int vibrato = 10, float randomness = 90f, bool snapping = false, bool fadeOut = true)
		{
			// Here too randomness is ignored, so every offset lies along (strength, strength,
			// strength) and the same call always gives the same motion, unlike DOTween, whose
			// position shake picks random directions.
			return Wave(target, () => target.localPosition, x => target.localPosition = snapping ? new Vector3((float)Math.Round(x.x), (float)Math.Round(x.y), (float)Math.Round(x.z)) : x,
				new Vector3(strength, strength, strength), duration, vibrato, fadeOut, 1f);
		}

		public static TweenerCore<Color, Color, ColorOptions> DOColor(this Material target, Color endValue, float duration)
		{
			TweenerCore<Color, Color, ColorOptions> t = DOTween.To(() => target.color, x => target.color = x, endValue, duration);
			t.target = target;
			return t;
		}

		static TweenerCore<Vector3, Vector3, VectorOptions> V3(Transform target, DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
		{
			TweenerCore<Vector3, Vector3, VectorOptions> t = DOTween.To(getter, setter, endValue, duration);
			t.target = target;
			return t;
		}

		static TweenerCore<float, float, FloatOptions> Axis(Transform target, DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
		{
			TweenerCore<float, float, FloatOptions> t = DOTween.To(getter, setter, endValue, duration);
			t.target = target;
			return t;
		}

		static TweenerCore<Vector3, Vector3, VectorOptions> Euler(Transform target, DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
		{
			return Make(target, getter, setter, endValue, duration, (a, b, t) => a + new Vector3(Turn(b.x - a.x), Turn(b.y - a.y), Turn(b.z - a.z)) * t,
				(a, b) => new Vector3(Turn(b.x - a.x), Turn(b.y - a.y), Turn(b.z - a.z)).magnitude);
		}

		static float Turn(float d)
		{
			d %= 360f;
			return d > 180f ? d - 360f : d < -180f ? d + 360f : d;
		}

		// The end value carries the strength; a speed-based wave covers the strength's length per unit of speed.
		static TweenerCore<Vector3, Vector3, VectorOptions> Wave(Transform target, DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 strength, float duration, int vibrato, bool fadeOut, float elasticity)
		{
			return Make(target, getter, setter, strength, duration, (a, s, t) =>
			{
				float w = (float)Math.Sin(2 * Math.PI * vibrato * t) * (fadeOut ? 1f - t : 1f);
				return a + s * (w < 0f ? w * elasticity : w);
			}, (a, s) => s.magnitude);
		}

		static TweenerCore<Vector3, Vector3, VectorOptions> Make(Transform target, DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration,
			Func<Vector3, Vector3, float, Vector3> calc, Func<Vector3, Vector3, float> distance)
		{
			return DOTween.Add(new TweenerCore<Vector3, Vector3, VectorOptions>(getter, setter, endValue, duration, calc, distance) { target = target });
		}
	}

	public static class TweenSettingsExtensions
	{
		public static T SetEase<T>(this T t, Ease ease) where T : Tween
		{
			t.ease = ease;
			return t;
		}

		// true: runs on unscaled time, so it goes on while Time.timeScale is 0.
		public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween
		{
			t.isIndependentUpdate = isIndependentUpdate;
			return t;
		}

		public static T SetDelay<T>(this T t, float delay) where T : Tween
		{
			t.delay = delay;
			return t;
		}

		public static T SetId<T>(this T t, object id) where T : Tween
		{
			t.id = id;
			return t;
		}

		// -1 loops forever.
		public static T SetLoops<T>(this T t, int loops, LoopType loopType = LoopType.Restart) where T : Tween
		{
			t.loops = loops;
			t.loopType = loopType;
			return t;
		}

		// The duration given is then a speed (units per second).
		public static T SetSpeedBased<T>(this T t, bool isSpeedBased = true) where T : Tween
		{
			t.isSpeedBased = isSpeedBased;
			return t;
		}

		public static T OnStart<T>(this T t, TweenCallback action) where T : Tween
		{
			t.onStart = action;
			return t;
		}

		public static T OnPlay<T>(this T t, TweenCallback action) where T : Tween
		{
			t.onPlay = action;
			return t;
		}

		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
		{
			t.onComplete = action;
			return t;
		}
	}
}

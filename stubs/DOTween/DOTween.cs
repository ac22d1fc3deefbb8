// Stand-in for DOTween (DG.Tweening): tweens, sequences, their settings and the shortcut extensions the game calls.
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
	public delegate void TweenCallback();

	public abstract class Tween
	{
		internal TweenCallback onComplete;
		internal bool isIndependentUpdate;
		internal bool active = true;
		internal bool locked;
		internal Sequence sequence;

		internal abstract bool TargetGone { get; }

		internal abstract float Advance(float dt);

		internal void Complete()
		{
			active = false;
			onComplete?.Invoke();
		}
	}

	public abstract class Tweener : Tween
	{
	}

	public sealed class Sequence : Tween
	{
		readonly List<Tween> tweens = new List<Tween>();
		int current;

		internal Sequence()
		{
			TweenManager.Add(this);
		}

		public Sequence Append(Tween t)
		{
			if (t == null || locked || !active || !t.active || t.locked || t.sequence != null) return this;
			TweenManager.Remove(t);
			t.sequence = this;
			t.locked = true;
			tweens.Add(t);
			return this;
		}

		internal override bool TargetGone => current < tweens.Count && tweens[current].TargetGone;

		internal override float Advance(float dt)
		{
			while (current < tweens.Count)
			{
				Tween t = tweens[current];
				if (t.TargetGone)
				{
					active = false;
					return -1f;
				}
				float left = t.Advance(dt);
				if (left < 0f) return -1f;
				current++;
				t.Complete();
				if (!active) return -1f;
				dt = left;
			}
			return dt;
		}
	}

	public static class DOTween
	{
		/// <summary>
		/// Returns nothing here, while DOTween's Init returns an object for chaining settings.
		/// </summary>
		public static void Init() => TweenManager.Init();

		public static Sequence Sequence() => new Sequence();
	}

	public static class TweenSettingsExtensions
	{
		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
		{
			if (t != null) t.onComplete = action;
			return t;
		}

		public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween
		{
			if (t != null) t.isIndependentUpdate = isIndependentUpdate;
			return t;
		}
	}

	public static class ShortcutExtensions
	{
		static float Ease(float t) => t >= 1f ? 1f : 1f - (1f - t) * (1f - t);

		static float Lerp(float a, float b, float t) => t >= 1f ? b : a + (b - a) * t;

		static Vector3 Lerp(Vector3 a, Vector3 b, float t) => new Vector3(Lerp(a.x, b.x, t), Lerp(a.y, b.y, t), Lerp(a.z, b.z, t));

		static float Punch(float t, int vibrato, float elasticity)
		{
			if (t >= 1f) return 0f;
			float s = (float)Math.Sin(t * Math.PI * Math.Max(1, vibrato));
			if (s < 0f) s *= elasticity;
			return s * (1f - t);
		}

		internal static Tweener To(UnityEngine.Object target, DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
			=> new TweenerCore<float>(target, getter, setter, duration, (s, t) => Lerp(s, endValue, Ease(t)));

		internal static Tweener To(UnityEngine.Object target, DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
			=> new TweenerCore<Vector3>(target, getter, setter, duration, (s, t) => Lerp(s, endValue, Ease(t)));

		public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
			=> To(target, () => target.localScale, v => target.localScale = v, endValue, duration);

		public static Tweener DOScale(this Transform target, float endValue, float duration)
			=> DOScale(target, new Vector3(endValue, endValue, endValue), duration);

		public static Tweener DOScaleY(this Transform target, float endValue, float duration)
			=> To(target, () => target.localScale.y, v => { Vector3 s = target.localScale; s.y = v; target.localScale = s; }, endValue, duration);

		public static Tweener DOPunchScale(this Transform target, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1f)
			=> new TweenerCore<Vector3>(target, () => target.localScale, v => target.localScale = v, duration,
				(s, t) => s + punch * Punch(t, vibrato, elasticity));

		public static Tweener DOMoveX(this Transform target, float endValue, float duration)
			=> To(target, () => target.position.x, v => { Vector3 p = target.position; p.x = v; target.position = p; }, endValue, duration);

		public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration)
			=> To(target, () => target.localPosition.x, v => { Vector3 p = target.localPosition; p.x = v; target.localPosition = p; }, endValue, duration);

		/// <summary>
		/// snapping is ignored here; in DOTween, true rounds the values to whole numbers.
		/// </summary>
		public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
			=> To(target, () => target.localPosition.y, v => { Vector3 p = target.localPosition; p.y = v; target.localPosition = p; }, endValue, duration);

		/// <summary>
		/// snapping is ignored here too, unlike DOTween, which rounds the values when it is true.
		/// </summary>
		public static Sequence DOJumpAnchorPos(this RectTransform target, Vector2 endValue, float jumpPower, int numJumps, float duration, bool snapping = false)
		{
			int jumps = Math.Max(1, numJumps);
			Tweener jump = new TweenerCore<Vector2>(target, () => target.anchoredPosition, v => target.anchoredPosition = v, duration, (s, t) =>
			{
				if (t >= 1f) return endValue;
				float f = t * jumps % 1f;
				return new Vector2(Lerp(s.x, endValue.x, t), Lerp(s.y, endValue.y, t) + jumpPower * 4f * f * (1f - f));
			});
			return DOTween.Sequence().Append(jump);
		}

		public static Tweener DOFillAmount(this Image target, float endValue, float duration)
			=> To(target, () => target.fillAmount, v => target.fillAmount = v, Math.Clamp(endValue, 0f, 1f), duration);

		public static Tweener DOFade(this Graphic target, float endValue, float duration)
			=> To(target, () => target.color.a, v => { Color c = target.color; c.a = v; target.color = c; }, endValue, duration);
	}
}

// Stand-in for DOTween (DG.Tweening.Core): the tweener that moves a value from its start to its end, and the manager that runs tweens in the player loop.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening.Core
{
	public delegate T DOGetter<out T>();
	public delegate void DOSetter<in T>(T pNewValue);

	/// <summary>
	/// Only None and LocalMove exist here; DOTween's animation type enum has many more, such as
	/// rotation, scale and fade.
	/// </summary>
	public enum DOTweenAnimationType
	{
		None, LocalMove
	}

	public sealed class TweenerCore<T> : Tweener
	{
		readonly UnityEngine.Object target;
		readonly DOGetter<T> getter;
		readonly DOSetter<T> setter;
		readonly Func<T, float, T> valueAt;
		readonly float duration;
		T startValue;
		bool started;
		float elapsed;

		internal TweenerCore(UnityEngine.Object target, DOGetter<T> getter, DOSetter<T> setter, float duration, Func<T, float, T> valueAt)
		{
			this.target = target;
			this.getter = getter;
			this.setter = setter;
			this.duration = duration;
			this.valueAt = valueAt;
			TweenManager.Add(this);
		}

		internal override bool TargetGone => target == null;

		internal override float Advance(float dt)
		{
			if (!started)
			{
				startValue = getter();
				started = true;
			}
			elapsed += dt;
			float t = duration > 0f ? Math.Min(1f, elapsed / duration) : 1f;
			setter(valueAt(startValue, t));
			return elapsed >= duration ? elapsed - duration : -1f;
		}
	}

	static class TweenManager
	{
		static readonly List<Tween> running = new List<Tween>();
		static bool hooked;

		internal static void Init()
		{
			if (hooked) return;
			hooked = true;
			Host.AddFrameHook(Update);
			Host.onReset += running.Clear;
		}

		internal static void Add(Tween t)
		{
			Init();
			running.Add(t);
		}

		internal static void Remove(Tween t) => running.Remove(t);

		static void Update()
		{
			foreach (Tween t in running.ToArray())
			{
				if (!t.active || t.sequence != null) continue;
				if (t.TargetGone)
				{
					t.active = false;
					running.Remove(t);
					continue;
				}
				t.locked = true;
				float left = t.Advance(t.isIndependentUpdate ? Time.unscaledDeltaTime : Time.deltaTime);
				if (!t.active)
				{
					running.Remove(t);
				}
				else if (left >= 0f)
				{
					running.Remove(t);
					t.Complete();
				}
			}
		}
	}
}

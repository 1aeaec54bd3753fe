// Stand-in for DOTween (DG.Tweening): tweens that interpolate over the host's simulated time, ticked on StandIn.Host.Frame.
using System;
using System.Collections.Generic;
using StandIn;
using UnityEngine;
using DG.Tweening.Core;

namespace DG.Tweening.Core
{
	public delegate T DOGetter<out T>();
	public delegate void DOSetter<in T>(T pNewValue);
}

namespace DG.Tweening
{
	public delegate void TweenCallback();
	public enum RotateMode { Fast, FastBeyond360 }

	public abstract class Tween
	{
		internal object target;
		internal float duration, elapsed;
		internal bool started, done;
		internal TweenCallback onComplete;

		internal abstract void Begin();
		internal abstract void Apply(float time);

		// Moves to the time given; true once finished (at its end, or its target destroyed).
		internal bool Goto(float time)
		{
			if (target is UnityEngine.Object o && o == null) return done = true;
			if (!started) { started = true; Begin(); }
			elapsed = Math.Min(time, duration);
			Apply(elapsed);
			if (elapsed < duration) return false;
			done = true;
			onComplete?.Invoke();
			return true;
		}

		public void Kill(bool complete = false)
		{
			if (!done && complete) Goto(duration);
			done = true;
			DOTween.tweens.Remove(this);
		}
	}

	public class Tweener : Tween
	{
		internal Action begin;
		internal Action<float> set;
		internal override void Begin() { begin?.Invoke(); }
		/// <summary>
		/// Progress is linear here, while real DOTween eases tweens with OutQuad by default.
		/// </summary>
		internal override void Apply(float time) { set?.Invoke(duration > 0 ? time / duration : 1); }
	}

	public class Sequence : Tween
	{
		readonly List<(float at, Tween t)> items = new List<(float, Tween)>();

		internal override void Begin() { }
		internal override void Apply(float time)
		{
			foreach (var (at, t) in items) if (!t.done && time >= at) t.Goto(time - at);
		}

		public Sequence Append(Tween t) { return Insert(duration, t); }

		public Sequence Insert(float atPosition, Tween t)
		{
			DOTween.tweens.Remove(t);
			items.Add((atPosition, t));
			duration = Math.Max(duration, atPosition + t.duration);
			return this;
		}
	}

	public static class TweenSettingsExtensions
	{
		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
	}

	public static class DOTween
	{
		internal static readonly List<Tween> tweens = new List<Tween>();

		static DOTween()
		{
			Host.Frame += () => { foreach (Tween t in tweens.ToArray()) if (!t.done && t.Goto(t.elapsed + Time.deltaTime)) tweens.Remove(t); };
			Host.Resetting += () => tweens.Clear();
		}

		internal static T Add<T>(T t, object target, float duration) where T : Tween
		{
			t.target = target;
			t.duration = duration;
			tweens.Add(t);
			return t;
		}

		/// <summary>
		/// Does nothing here, while real DOTween's Init sets up its engine and settings and returns
		/// an object for further settings.
		/// </summary>
		public static void Init() { }

		public static Sequence Sequence() { return Add(new Sequence(), null, 0); }

		// A target or the tween itself.
		public static void Kill(object targetOrTween) { foreach (Tween t in Matching(targetOrTween)) t.Kill(); }

		public static void Complete(object targetOrTween) { foreach (Tween t in Matching(targetOrTween)) t.Kill(true); }

		static List<Tween> Matching(object o) { return tweens.FindAll(t => o != null && (t == o || t.target == o)); }

		// Stops once the object its getter reads from is destroyed, as DOTween's safe mode does.
		public static Tweener ToAlpha(DOGetter<Color> getter, DOSetter<Color> setter, float endValue, float duration)
		{
			float from = 0;
			return Add(new Tweener {
				begin = () => from = getter().a,
				set = f => { Color c = getter(); c.a = from + (endValue - from) * f; setter(c); } }, getter.Target, duration);
		}
	}

	public static class DOVirtual
	{
		public static Tween DelayedCall(float delay, TweenCallback callback) { return DOTween.Add(new Tweener(), null, delay).OnComplete(callback); }
	}

	public static class ShortcutExtensions
	{
		public static Tweener DOLocalMove(this Transform t, Vector3 endValue, float duration)
		{
			Vector3 from = Vector3.zero;
			return DOTween.Add(new Tweener { begin = () => from = t.localPosition, set = f => t.localPosition = from + (endValue - from) * f }, t, duration);
		}

		public static Tweener DOLocalMoveX(this Transform t, float endValue, float duration) { return MoveAxis(t, true, endValue, duration); }

		public static Tweener DOLocalMoveY(this Transform t, float endValue, float duration) { return MoveAxis(t, false, endValue, duration); }

		static Tweener MoveAxis(Transform t, bool alongX, float endValue, float duration)
		{
			float from = 0;
			return DOTween.Add(new Tweener {
				begin = () => from = alongX ? t.localPosition.x : t.localPosition.y,
				set = f => { Vector3 p = t.localPosition; if (alongX) p.x = from + (endValue - from) * f; else p.y = from + (endValue - from) * f; t.localPosition = p; } }, t, duration);
		}

		public static Tweener DOLocalRotate(this Transform t, Vector3 endValue, float duration, RotateMode mode) { return Rotate(t, true, endValue, duration, mode); }

		public static Tweener DORotate(this Transform t, Vector3 endValue, float duration) { return Rotate(t, false, endValue, duration, RotateMode.Fast); }

		// Euler angles from the start to the end; Fast takes the short way round on each axis.
		static Tweener Rotate(Transform t, bool local, Vector3 endValue, float duration, RotateMode mode)
		{
			Vector3 from = Vector3.zero, delta = Vector3.zero;
			return DOTween.Add(new Tweener {
				begin = () => {
					from = local ? t.localEulerAngles : t.eulerAngles;
					delta = endValue - from;
					if (mode == RotateMode.Fast) delta = new Vector3(Short(delta.x), Short(delta.y), Short(delta.z));
				},
				set = f => { if (local) t.localEulerAngles = from + delta * f; else t.eulerAngles = from + delta * f; } }, t, duration);
		}

		static float Short(float a)
		{
			a %= 360f;
			return a > 180f ? a - 360f : a < -180f ? a + 360f : a;
		}
	}
}

// Working replacement for the DOTween plug-in (not DOTween's code), written from the game's calls:
// transform tweens that move their value linearly over game time and run OnComplete once at the end.
using System;
using UnityEngine;

namespace DG.Tweening
{
	public delegate void TweenCallback();

	public enum RotateMode { WorldAxisAdd }

	public class Tween
	{
		internal Transform target;
		internal float duration, elapsed;
		internal Action<float> apply;
		internal TweenCallback onComplete;
		internal bool paused;

		internal bool Step()
		{
			if (target == null) return false;
			if (paused) return true;
			elapsed += Time.deltaTime;
			// Motion here is linear, whereas DOTween's own default ease is OutQuad.
			float t = duration <= 0 ? 1 : Math.Min(1, elapsed / duration);
			apply(t);
			if (t < 1) return true;
			onComplete?.Invoke();
			return false;
		}
	}

	public class Tweener : Tween { }

	public static class TweenSettingsExtensions
	{
		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
		{
			t.onComplete = action;
			return t;
		}
	}

	public static class ShortcutExtensions
	{
		static Tweener Run(Transform target, float duration, Action<float> apply)
		{
			Tweener tween = new Tweener { target = target, duration = duration, apply = apply };
			Host.tweens.Add(tween.Step);
			return tween;
		}

		static float Lerp(float a, float b, float t, bool snapping)
		{
			float v = a + (b - a) * t;
			return snapping ? (float)Math.Round(v) : v;
		}

		public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
		{
			Vector3 s = target.position;
			return Run(target, duration, t => target.position = new Vector3(Lerp(s.x, endValue.x, t, snapping), Lerp(s.y, endValue.y, t, snapping), Lerp(s.z, endValue.z, t, snapping)));
		}

		public static Tweener DOMoveX(this Transform target, float endValue, float duration, bool snapping = false)
		{
			float s = target.position.x;
			return Run(target, duration, t => { Vector3 p = target.position; p.x = Lerp(s, endValue, t, snapping); target.position = p; });
		}

		public static Tweener DOMoveY(this Transform target, float endValue, float duration, bool snapping = false)
		{
			float s = target.position.y;
			return Run(target, duration, t => { Vector3 p = target.position; p.y = Lerp(s, endValue, t, snapping); target.position = p; });
		}

		public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode)
		{
			float done = 0;
			return Run(target, duration, t => { target.Rotate(endValue * (t - done)); done = t; });
		}

		public static Tweener DOScale(this Transform target, float endValue, float duration)
		{
			Vector3 s = target.localScale;
			return Run(target, duration, t => target.localScale = Vector3.Lerp(s, new Vector3(endValue, endValue, endValue), t));
		}

		public static Tweener DOJump(this Transform target, Vector3 endValue, float jumpPower, int numJumps, float duration, bool snapping = false)
		{
			Vector3 s = target.position;
			return Run(target, duration, t =>
			{
				Vector3 p = Vector3.Lerp(s, endValue, t);
				p.y += jumpPower * (float)Math.Abs(Math.Sin(Math.PI * numJumps * t));
				target.position = snapping ? new Vector3((float)Math.Round(p.x), (float)Math.Round(p.y), (float)Math.Round(p.z)) : p;
			});
		}

		/// <summary>Pauses the running tweens of this transform.</summary>
		public static int DOPause(this Transform target)
		{
			int count = 0;
			foreach (Func<bool> step in Host.tweens)
				if (step.Target is Tween tween && tween.target == target)
				{
					tween.paused = true;
					count++;
				}
			return count;
		}
	}
}

// Stand-in for DOTween, the tween library: the tweens the scripts start, stepped by the engine stand-in's
// frames on scaled time, each landing exactly on its end value.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening {
	public enum LogBehaviour { Default }

	public static class DOTween {
		/// <summary>
		/// Init does nothing here, whereas in DOTween it sets up the library with these settings.
		/// </summary>
		public static void Init(bool recycleAllByDefault, bool useSafeMode, LogBehaviour logBehaviour) { }
	}

	public class Tween {
		readonly Func<Vector3> get;
		readonly Action<Vector3> set;
		readonly float duration;
		Vector3 from, to;
		float delay, time;
		bool started;

		internal Tween(Func<Vector3> get, Action<Vector3> set, Vector3 to, float duration) {
			this.get = get;
			this.set = set;
			this.to = to;
			this.duration = duration;
			Engine.tweens.Add(this);
		}

		public Tween SetDelay(float delay) {
			this.delay = delay;
			return this;
		}

		public Tween From(bool isRelative) {
			started = true;
			from = isRelative ? get() + to : to;
			to = get();
			set(from);
			return this;
		}

		internal bool Step(float deltaTime) {
			time += deltaTime;
			if(time < delay) {
				return true;
			}
			if(!started) {
				started = true;
				from = get();
			}
			float p = duration > 0 ? Math.Min((time - delay) / duration, 1) : 1;
			set(p < 1 ? from + (to - from) * p : to);
			return p < 1;
		}
	}

	public static class ShortcutExtensions {
		public static Tween DOLocalMove(this Transform t, Vector3 endValue, float duration) =>
			new Tween(() => t.localPosition, v => t.localPosition = v, endValue, duration);
		public static Tween DOLocalMoveX(this Transform t, float endValue, float duration) =>
			new Tween(() => new Vector3(t.localPosition.x, 0, 0), v => t.localPosition = t.localPosition with { x = v.x }, new Vector3(endValue, 0, 0), duration);
		public static Tween DOLocalMoveY(this Transform t, float endValue, float duration) =>
			new Tween(() => new Vector3(0, t.localPosition.y, 0), v => t.localPosition = t.localPosition with { y = v.y }, new Vector3(0, endValue, 0), duration);
		public static Tween DOScale(this Transform t, float endValue, float duration) =>
			new Tween(() => t.localScale, v => t.localScale = v, new Vector3(endValue, endValue, endValue), duration);
		public static Tween DOFade(this Image image, float endValue, float duration) =>
			new Tween(() => new Vector3(image.color.a, 0, 0), v => image.color = image.color with { a = v.x }, new Vector3(endValue, 0, 0), duration);
		public static Tween DOShakePosition(this Camera camera, float duration, float strength, int vibrato, float randomness) =>
			camera.DOShakePosition(duration, new Vector3(strength, strength, strength), vibrato, randomness);

		// Shakes vibrato times, fading out, by offsets added to where the camera is, so that a move made meanwhile
		// still lands; the last offset is 0, which puts it back.
		public static Tween DOShakePosition(this Camera camera, float duration, Vector3 strength, int vibrato, float randomness) {
			var shaken = new Vector3();
			// The randomness argument goes unused here, so every shake follows the same sine path
			// along strength, whereas DOTween's shake moves in random directions.
			return new Tween(() => default, v => {
				var offset = strength * ((float)Math.Sin(v.x * vibrato * 2 * Math.PI) * (1 - v.x));
				camera.transform.localPosition += offset - shaken;
				shaken = offset;
			}, new Vector3(1, 0, 0), duration);
		}
	}
}

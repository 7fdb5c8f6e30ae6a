// Stand-in for DOTween (DG.Tweening): DOMove moves a transform over the duration with its ease,
// then calls OnComplete. A component kept across scenes drives the tweens each frame.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening {

	public enum Ease { Linear, InOutQuint, InExpo }

	public delegate void TweenCallback();

	public class Tweener {
		internal Transform target;
		internal Vector3 from, to;
		internal float duration, elapsed;
		/// <summary>
		/// With no SetEase the tween runs linearly here, unlike DOTween, whose default ease is
		/// OutQuad.
		/// </summary>
		Ease ease;
		TweenCallback onComplete;

		public Tweener SetEase(Ease ease) { this.ease = ease; return this; }
		public Tweener OnComplete(TweenCallback action) { onComplete = action; return this; }

		// Moves on by one frame; true when done.
		internal bool Step() {
			elapsed += Time.deltaTime;
			float t = Math.Min(1, elapsed / duration);
			if (ease == Ease.InOutQuint) t = t < 0.5f ? 16 * t * t * t * t * t : 1 - (float)Math.Pow(2 - 2 * t, 5) / 2;
			else if (ease == Ease.InExpo) t = t == 0 ? 0 : (float)Math.Pow(2, 10 * t - 10);
			target.position = from + (to - from) * t;
			if (elapsed < duration) return false;
			if (onComplete != null) onComplete();
			return true;
		}
	}

	public static class ShortcutExtensions {
		public static Tweener DOMove(this Transform target, Vector3 endValue, float duration) {
			Tweener t = new Tweener { target = target, from = target.position, to = endValue, duration = duration };
			DOTweenComponent.Add(t);
			return t;
		}
	}

	public class DOTweenComponent : MonoBehaviour {
		static DOTweenComponent instance;
		static List<Tweener> tweens = new List<Tweener>();

		internal static void Add(Tweener t) {
			if (instance == null) {
				GameObject g = new GameObject("[DOTween]");
				DontDestroyOnLoad(g);
				instance = g.AddComponent<DOTweenComponent>();
			}
			tweens.Add(t);
		}

		void Update () {
			foreach (Tweener t in tweens.ToArray())
				if (t.target == null || t.Step()) tweens.Remove(t);
		}
	}
}

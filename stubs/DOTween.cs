// Stand-in for the DOTween tweening library: a small working replacement for the moves, scales and
// sequences that the game uses. Tweens run on the host's frames from the value their target has when
// they start, and complete on time.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening
{
	public delegate void TweenCallback();

	public abstract class Tween
	{
		internal float mDelay, mElapsed;
		internal int mLoops = 1;
		internal bool mStarted, mDone;
		internal TweenCallback mOnComplete;
		internal abstract float duration { get; }
		internal virtual void start() { }
		/// <summary>Brings the tween to its time t (0 to duration) from its start.</summary>
		internal abstract void goTo(float t);
		internal virtual void rewind() { }

		/// <summary>Advances by dt; returns false once the tween has completed all its loops.</summary>
		internal bool advance(float dt)
		{
			mElapsed += dt;
			if (mElapsed < mDelay) return true;
			if (!mStarted) { mStarted = true; start(); }
			float t = mElapsed - mDelay;
			while (true)
			{
				goTo(Math.Min(t, duration));
				if (t < duration) return true;
				if (--mLoops == 0) break;
				t -= duration;
				mElapsed -= duration;
				rewind();
				if (duration <= 0) return true;
			}
			mDone = true;
			if (mOnComplete != null) mOnComplete();
			return false;
		}
	}

	public class Tweener : Tween
	{
		Func<Vector3> mGetter;
		Action<Vector3> mSetter;
		Vector3 mFrom, mTo;
		float mDuration;

		internal Tweener(Func<Vector3> getter, Action<Vector3> setter, Vector3 to, float duration)
		{
			mGetter = getter; mSetter = setter; mTo = to; mDuration = duration;
			DOTween.mTweens.Add(this);
		}

		internal override float duration { get { return mDuration; } }
		internal override void start() { mFrom = mGetter(); }
		/// <summary>
		/// Motion is linear here. DOTween's default ease is OutQuad, so real tweens slow down
		/// toward their end value.
		/// </summary>
		internal override void goTo(float t) { mSetter(t >= mDuration ? mTo : Vector3.Lerp(mFrom, mTo, t / mDuration)); }
	}

	public class Sequence : Tween
	{
		List<(float at, Tween tween, TweenCallback callback)> mItems = new List<(float, Tween, TweenCallback)>();
		float mLastStart;
		HashSet<int> mFired = new HashSet<int>();

		internal override float duration
		{
			get { return mItems.Count == 0 ? 0 : mItems.Max(i => i.at + (i.tween == null ? 0 : i.tween.mDelay + i.tween.duration)); }
		}

		public Sequence Append(Tween tween) { mLastStart = duration; return insert(mLastStart, tween); }
		public Sequence Join(Tween tween) { return insert(mLastStart, tween); }
		public Sequence AppendCallback(TweenCallback callback) { mItems.Add((duration, null, callback)); return this; }

		Sequence insert(float at, Tween tween)
		{
			DOTween.mTweens.Remove(tween);
			mItems.Add((at, tween, null));
			return this;
		}

		/// <summary>At the sequence's end every tween in it ends, whatever the rounding.</summary>
		internal override void goTo(float t)
		{
			bool end = t >= duration;
			for (int i = 0; i < mItems.Count; i++)
			{
				var item = mItems[i];
				if (t < item.at || mFired.Contains(i)) continue;
				if (item.tween == null) { mFired.Add(i); item.callback(); continue; }
				float local = end ? item.tween.duration : Math.Min(t - item.at - item.tween.mDelay, item.tween.duration);
				if (local < 0) continue;
				if (!item.tween.mStarted) { item.tween.mStarted = true; item.tween.start(); }
				item.tween.goTo(local);
				if (local >= item.tween.duration)
				{
					mFired.Add(i);
					if (item.tween.mOnComplete != null) item.tween.mOnComplete();
				}
			}
		}

		internal override void rewind()
		{
			mFired.Clear();
			foreach (var item in mItems.Where(i => i.tween != null && i.tween.mStarted)) item.tween.goTo(0);
		}
	}

	/// <summary>
	/// Tweens move only when the host calls update. DOTween itself advances every live tween each
	/// frame from its own updater.
	/// </summary>
	public static class DOTween
	{
		internal static List<Tween> mTweens = new List<Tween>();

		public static Sequence Sequence()
		{
			Sequence sequence = new Sequence();
			mTweens.Add(sequence);
			return sequence;
		}

		/// <summary>Called by the host once a frame.</summary>
		internal static void update(float dt)
		{
			foreach (Tween tween in mTweens.ToList())
				if (!tween.mDone && !tween.advance(dt)) mTweens.Remove(tween);
		}
	}

	public static class ShortcutExtensions
	{
		public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
		{
			return new Tweener(() => target.position, v => target.position = v, endValue, duration);
		}

		public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration)
		{
			return new Tweener(() => target.localPosition, v => target.localPosition = v, endValue, duration);
		}

		public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
		{
			return new Tweener(() => target.localScale, v => target.localScale = v, endValue, duration);
		}

		public static Tweener DOScale(this Transform target, float endValue, float duration)
		{
			return target.DOScale(Vector3.one * endValue, duration);
		}
	}

	public static class TweenSettingsExtensions
	{
		public static T OnComplete<T>(this T tween, TweenCallback action) where T : Tween { tween.mOnComplete = action; return tween; }
		public static T SetDelay<T>(this T tween, float delay) where T : Tween { tween.mDelay = delay; return tween; }
		/// <summary>-1 loops forever.</summary>
		public static T SetLoops<T>(this T tween, int loops) where T : Tween { tween.mLoops = loops; return tween; }
	}
}

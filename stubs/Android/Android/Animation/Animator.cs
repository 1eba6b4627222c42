// Stand-in for Android.Animation (Animator, ValueAnimator, ObjectAnimator, AnimatorSet): nothing is drawn, so Start raises the start
// at once and posts the rest to the main loop as one frame: an update at the end value, then the end (Cancel before then raises
// cancel and end; End finishes at once).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Android.Animation
{
	/// <summary>
	/// Animators jump straight to their end here: Start raises the start, then the end posted to
	/// the main loop applies the last value once, since RaiseEnd does nothing when the animator is
	/// not running.
	/// </summary>
	public interface ITimeInterpolator { float GetInterpolation(float input); }
	public interface ITypeEvaluator { Java.Lang.Object Evaluate(float fraction, Java.Lang.Object startValue, Java.Lang.Object endValue); }

	public abstract class Animator : Java.Lang.Object
	{
		public interface IAnimatorListener { void OnAnimationStart(Animator animation); void OnAnimationEnd(Animator animation); void OnAnimationCancel(Animator animation); void OnAnimationRepeat(Animator animation); }
		public class AnimationStartEventArgs : EventArgs { public AnimationStartEventArgs(Animator a) { Animation = a; } public Animator Animation { get; } }
		public class AnimationEndEventArgs : EventArgs { public AnimationEndEventArgs(Animator a) { Animation = a; } public Animator Animation { get; } }
		public class AnimationCancelEventArgs : EventArgs { public AnimationCancelEventArgs(Animator a) { Animation = a; } public Animator Animation { get; } }
		public class AnimationRepeatEventArgs : EventArgs { public AnimationRepeatEventArgs(Animator a) { Animation = a; } public Animator Animation { get; } }
		public event EventHandler<AnimationStartEventArgs> AnimationStart;
		public event EventHandler AnimationEnd;
		public event EventHandler AnimationCancel;
		public event EventHandler<AnimationRepeatEventArgs> AnimationRepeat;
		readonly List<IAnimatorListener> listeners = new List<IAnimatorListener>();
		public IList<IAnimatorListener> Listeners => listeners;
		public virtual void AddListener(IAnimatorListener l) => listeners.Add(l);
		public virtual void RemoveListener(IAnimatorListener l) => listeners.Remove(l);
		public virtual void RemoveAllListeners() => listeners.Clear();
		public virtual long Duration { get; set; } = 300;
		public virtual long StartDelay { get; set; }
		public virtual ITimeInterpolator Interpolator { get; set; }
		public virtual bool IsRunning { get; protected set; }
		public virtual bool IsStarted => IsRunning;
		public virtual bool IsPaused { get; private set; }
		public virtual Animator SetDuration(long duration) { Duration = duration; return this; }
		public virtual void SetInterpolator(ITimeInterpolator value) => Interpolator = value;
		public virtual void SetTarget(Java.Lang.Object target) { }
		/// <summary>
		/// Pause and Resume only flip IsPaused, so the posted end still runs, whereas Android stops
		/// a paused animator from advancing.
		/// </summary>
		public virtual void Pause() => IsPaused = true;
		public virtual void Resume() => IsPaused = false;
		protected void RaiseStart() { IsRunning = true; foreach (var l in listeners.ToArray()) l.OnAnimationStart(this); AnimationStart?.Invoke(this, new AnimationStartEventArgs(this)); }
		protected void RaiseEnd() { if (!IsRunning) return; IsRunning = false; foreach (var l in listeners.ToArray()) l.OnAnimationEnd(this); AnimationEnd?.Invoke(this, new AnimationEndEventArgs(this)); }
		protected void RaiseCancel() { foreach (var l in listeners.ToArray()) l.OnAnimationCancel(this); AnimationCancel?.Invoke(this, new AnimationCancelEventArgs(this)); }
		protected static void Later(Action a) => new Android.OS.Handler(Android.OS.Looper.MainLooper).Post(a);
		public virtual void Start() { RaiseStart(); Later(() => End()); }
		public virtual void Cancel() { if (IsRunning) { RaiseCancel(); RaiseEnd(); } }
		public virtual void End() => RaiseEnd();
		public virtual Animator Clone() => (Animator)MemberwiseClone();
	}

	public abstract class AnimatorListenerAdapter : Java.Lang.Object, Animator.IAnimatorListener
	{
		public virtual void OnAnimationStart(Animator animation) { }
		public virtual void OnAnimationEnd(Animator animation) { }
		public virtual void OnAnimationCancel(Animator animation) { }
		public virtual void OnAnimationRepeat(Animator animation) { }
	}

	public class ValueAnimator : Animator
	{
		public interface IAnimatorUpdateListener { void OnAnimationUpdate(ValueAnimator animation); }
		public class AnimatorUpdateEventArgs : EventArgs { public AnimatorUpdateEventArgs(ValueAnimator a) { Animation = a; } public ValueAnimator Animation { get; } }
		public event EventHandler<AnimatorUpdateEventArgs> Update;
		readonly List<IAnimatorUpdateListener> updateListeners = new List<IAnimatorUpdateListener>();
		protected object[] values = new object[0];
		public const int Infinite = -1;
		public static ValueAnimator OfFloat(params float[] values) { var a = new ValueAnimator(); a.SetFloatValues(values); return a; }
		public static ValueAnimator OfInt(params int[] values) { var a = new ValueAnimator(); a.SetIntValues(values); return a; }
		public static ValueAnimator OfArgb(params int[] values) => OfInt(values);
		public static ValueAnimator OfObject(ITypeEvaluator evaluator, params Java.Lang.Object[] values) { var a = new ValueAnimator(); a.values = values; return a; }
		public virtual void SetFloatValues(params float[] v) { values = Array.ConvertAll(v, x => (object)x); AnimatedValue = values.Length > 0 ? values[0] : null; }
		public virtual void SetIntValues(params int[] v) { values = Array.ConvertAll(v, x => (object)x); AnimatedValue = values.Length > 0 ? values[0] : null; }
		public new ValueAnimator SetDuration(long duration) { Duration = duration; return this; }
		public virtual void SetEvaluator(ITypeEvaluator evaluator) { }
		/// <summary>The current value: a boxed float or int (cast it as the app does).</summary>
		public object AnimatedValue { get; protected set; }
		public float AnimatedFraction { get; protected set; }
		public long CurrentPlayTime { get; set; }
		/// <summary>
		/// RepeatCount and RepeatMode are stored but never read: the animation runs once and
		/// AnimationRepeat is never raised, unlike Android.
		/// </summary>
		public int RepeatCount { get; set; }
		public int RepeatMode { get; set; }
		public virtual void AddUpdateListener(IAnimatorUpdateListener l) => updateListeners.Add(l);
		public virtual void RemoveUpdateListener(IAnimatorUpdateListener l) => updateListeners.Remove(l);
		public virtual void RemoveAllUpdateListeners() => updateListeners.Clear();
		protected virtual void AnimateValue(float fraction)
		{
			AnimatedFraction = fraction;
			// Only an end value is ever used, where Android interpolates through the Interpolator:
			// for OfFloat(0, 1) the end gives 1 and a reversed end gives 0.
			if (values.Length > 0) AnimatedValue = (fraction >= 1) != reversing ? values[values.Length - 1] : values[0];
			foreach (var l in updateListeners.ToArray()) l.OnAnimationUpdate(this);
			Update?.Invoke(this, new AnimatorUpdateEventArgs(this));
		}
		/// <summary>
		/// Duration and StartDelay are ignored: the end comes on the next pass of the main loop.
		/// </summary>
		public override void Start() { AnimatedFraction = 0; RaiseStart(); Later(() => End()); }
		public override void End() { if (!IsRunning) return; AnimateValue(1f); reversing = false; RaiseEnd(); }
		bool reversing;
		public virtual void Reverse() { reversing = true; Start(); }
	}

	/// <summary>Sets the named property (PropertyName, e.g. "alpha" or "translationY") on the target at the end value.</summary>
	public class ObjectAnimator : ValueAnimator
	{
		public Java.Lang.Object Target { get; private set; }
		public string PropertyName { get; set; }
		public static ObjectAnimator OfFloat(Java.Lang.Object target, string propertyName, params float[] values) { var a = new ObjectAnimator { Target = target, PropertyName = propertyName }; a.SetFloatValues(values); return a; }
		public static ObjectAnimator OfInt(Java.Lang.Object target, string propertyName, params int[] values) { var a = new ObjectAnimator { Target = target, PropertyName = propertyName }; a.SetIntValues(values); return a; }
		public override void SetTarget(Java.Lang.Object target) => Target = target;
		public new ObjectAnimator SetDuration(long duration) { Duration = duration; return this; }
		protected override void AnimateValue(float fraction)
		{
			base.AnimateValue(fraction);
			if (Target == null || PropertyName == null || AnimatedValue == null) return;
			var p = Target.GetType().GetProperty(char.ToUpperInvariant(PropertyName[0]) + PropertyName.Substring(1), BindingFlags.Public | BindingFlags.Instance);
			if (p != null && p.CanWrite) p.SetValue(Target, Convert.ChangeType(AnimatedValue, p.PropertyType));
		}
	}

	public class AnimatorSet : Animator
	{
		readonly List<Animator> children = new List<Animator>();
		public IList<Animator> ChildAnimations => children;
		public class Builder : Java.Lang.Object
		{
			readonly AnimatorSet set;
			internal Builder(AnimatorSet set, Animator a) { this.set = set; set.Add(a); }
			public Builder With(Animator a) { set.Add(a); return this; }
			/// <summary>
			/// Before and After only add to the set, and Start starts every child together, unlike
			/// Android, which orders them.
			/// </summary>
			public Builder Before(Animator a) { set.Add(a); return this; }
			public Builder After(Animator a) { set.Add(a); return this; }
			public Builder After(long delay) => this;
		}
		void Add(Animator a) { if (!children.Contains(a)) children.Add(a); }
		public Builder Play(Animator a) => new Builder(this, a);
		public void PlayTogether(params Animator[] items) { foreach (var a in items) Add(a); }
		public void PlaySequentially(params Animator[] items) { foreach (var a in items) Add(a); }
		public new AnimatorSet SetDuration(long duration) { Duration = duration; foreach (var c in children) c.Duration = duration; return this; }
		public override void Start() { RaiseStart(); foreach (var c in children.ToArray()) c.Start(); Later(() => End()); }
		public override void End() { foreach (var c in children.ToArray()) c.End(); base.End(); }
		public override void Cancel() { foreach (var c in children.ToArray()) c.Cancel(); base.Cancel(); }
	}

	/// <summary>
	/// Returns one end value instead of blending the colours as Android does.
	/// </summary>
	public class ArgbEvaluator : Java.Lang.Object, ITypeEvaluator { public Java.Lang.Object Evaluate(float fraction, Java.Lang.Object a, Java.Lang.Object b) => fraction >= 1 ? b : a; }
}

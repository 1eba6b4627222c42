// Stand-in for Android.Views.Animations: interpolators compute their curves; an Animation started on a view starts at once and
// finishes on the next frame posted to the main loop (one transformation at time 1, then the end), since nothing is drawn.
using System;
using Android.Animation;
using Android.Content;
using Android.Graphics;

namespace Android.Views.Animations
{
	public interface IInterpolator : ITimeInterpolator { }
	public abstract class BaseInterpolator : Java.Lang.Object, IInterpolator { public abstract float GetInterpolation(float input); }
	public class LinearInterpolator : BaseInterpolator { public override float GetInterpolation(float t) => t; }
	public class AccelerateInterpolator : BaseInterpolator
	{
		readonly float f; public AccelerateInterpolator() : this(1f) { } public AccelerateInterpolator(float factor) { f = factor; }
		public override float GetInterpolation(float t) => f == 1f ? t * t : (float)Math.Pow(t, 2 * f);
	}
	public class DecelerateInterpolator : BaseInterpolator
	{
		readonly float f; public DecelerateInterpolator() : this(1f) { } public DecelerateInterpolator(float factor) { f = factor; }
		public override float GetInterpolation(float t) => f == 1f ? 1f - (1f - t) * (1f - t) : (float)(1f - Math.Pow(1f - t, 2 * f));
	}
	public class AccelerateDecelerateInterpolator : BaseInterpolator { public override float GetInterpolation(float t) => (float)(Math.Cos((t + 1) * Math.PI) / 2.0) + 0.5f; }
	public class OvershootInterpolator : BaseInterpolator
	{
		readonly float tension; public OvershootInterpolator() : this(2f) { } public OvershootInterpolator(float tension) { this.tension = tension; }
		public override float GetInterpolation(float t) { t -= 1f; return t * t * ((tension + 1) * t + tension) + 1f; }
	}
	public class AnticipateInterpolator : BaseInterpolator
	{
		readonly float tension; public AnticipateInterpolator() : this(2f) { } public AnticipateInterpolator(float tension) { this.tension = tension; }
		public override float GetInterpolation(float t) => t * t * ((tension + 1) * t - tension);
	}
	/// <summary>
	/// Returns its input unchanged here, unlike Android, whose BounceInterpolator bounces the value
	/// near the end.
	/// </summary>
	public class BounceInterpolator : BaseInterpolator { public override float GetInterpolation(float t) => t; }

	public class Transformation : Java.Lang.Object
	{
		public Matrix Matrix { get; } = new Matrix();
		public float Alpha { get; set; } = 1f;
		public void Clear() { Matrix.Reset(); Alpha = 1f; }
	}

	public enum Dimension { Absolute = 0, RelativeToSelf = 1, RelativeToParent = 2 }

	public class Animation : Java.Lang.Object
	{
		public interface IAnimationListener { void OnAnimationStart(Animation animation); void OnAnimationEnd(Animation animation); void OnAnimationRepeat(Animation animation); }
		public class AnimationStartEventArgs : EventArgs { public AnimationStartEventArgs(Animation a) { Animation = a; } public Animation Animation { get; } }
		public class AnimationEndEventArgs : EventArgs { public AnimationEndEventArgs(Animation a) { Animation = a; } public Animation Animation { get; } }
		public class AnimationRepeatEventArgs : EventArgs { public AnimationRepeatEventArgs(Animation a) { Animation = a; } public Animation Animation { get; } }
		public event EventHandler<AnimationStartEventArgs> AnimationStart;
		public event EventHandler<AnimationEndEventArgs> AnimationEnd;
		public event EventHandler<AnimationRepeatEventArgs> AnimationRepeat;
		IAnimationListener listener;
		public Animation() { }
		public Animation(Context context, Android.Util.IAttributeSet attrs) { }
		public virtual long Duration { get; set; }
		public virtual long StartOffset { get; set; }
		public virtual bool FillAfter { get; set; }
		public virtual bool FillBefore { get; set; } = true;
		public virtual bool FillEnabled { get; set; }
		public virtual int RepeatCount { get; set; }
		public virtual RepeatMode RepeatMode { get; set; }
		public virtual IInterpolator Interpolator { get; set; }
		public bool HasStarted { get; private set; }
		public bool HasEnded { get; private set; }
		public bool IsInitialized { get; private set; }
		public virtual void SetAnimationListener(IAnimationListener l) => listener = l;
		public virtual void SetInterpolator(IInterpolator i) => Interpolator = i;
		public virtual void SetInterpolator(Context context, int resID) { }
		public virtual void Initialize(int width, int height, int parentWidth, int parentHeight) { IsInitialized = true; }
		protected virtual void ApplyTransformation(float interpolatedTime, Transformation t) { }
		public virtual bool WillChangeBounds() => true;
		public virtual void Reset() { HasStarted = HasEnded = false; }
		public virtual void Cancel() { if (HasStarted && !HasEnded) End(); }
		public virtual void Start() { HasStarted = false; }
		public virtual void StartNow() => Start();
		internal void Run(View view)
		{
			Initialize(view.Width, view.Height, (view.Parent as View)?.Width ?? 0, (view.Parent as View)?.Height ?? 0);
			HasStarted = true; HasEnded = false;
			listener?.OnAnimationStart(this); AnimationStart?.Invoke(this, new AnimationStartEventArgs(this));
			view.Post(() =>
			{
				if (HasEnded) return;
				var t = new Transformation();
				ApplyTransformation(Interpolator?.GetInterpolation(1f) ?? 1f, t);
				// Duration, StartOffset and RepeatCount are never read. Only an AlphaAnimation
				// with FillAfter leaves a trace, by setting the view's Alpha to the end value,
				// where Android keeps the transformation in drawing without changing that
				// property.
				if (FillAfter && this is AlphaAnimation) view.Alpha = t.Alpha;
				End();
			});
		}
		void End() { HasEnded = true; listener?.OnAnimationEnd(this); AnimationEnd?.Invoke(this, new AnimationEndEventArgs(this)); }
		protected float ResolveSize(Dimension type, float value, int size, int parentSize) => type == Dimension.Absolute ? value : type == Dimension.RelativeToSelf ? size * value : parentSize * value;
	}
	public enum RepeatMode { Restart = 1, Reverse = 2 }

	public class AlphaAnimation : Animation
	{
		readonly float from, to; public AlphaAnimation(float fromAlpha, float toAlpha) { from = fromAlpha; to = toAlpha; }
		protected override void ApplyTransformation(float t, Transformation tr) => tr.Alpha = from + (to - from) * t;
	}
	public class TranslateAnimation : Animation
	{
		/// <summary>
		/// The constructors of TranslateAnimation, ScaleAnimation and RotateAnimation ignore their
		/// arguments, and none overrides ApplyTransformation. Running one changes nothing on the
		/// view, though its listeners still see start and end.
		/// </summary>
		public TranslateAnimation(float fromX, float toX, float fromY, float toY) { }
		public TranslateAnimation(Dimension fromXType, float fromX, Dimension toXType, float toX, Dimension fromYType, float fromY, Dimension toYType, float toY) { }
	}
	public class ScaleAnimation : Animation
	{
		public ScaleAnimation(float fromX, float toX, float fromY, float toY) { }
		public ScaleAnimation(float fromX, float toX, float fromY, float toY, float pivotX, float pivotY) { }
		public ScaleAnimation(float fromX, float toX, float fromY, float toY, Dimension pivotXType, float pivotX, Dimension pivotYType, float pivotY) { }
	}
	public class RotateAnimation : Animation
	{
		public RotateAnimation(float fromDegrees, float toDegrees) { }
		public RotateAnimation(float fromDegrees, float toDegrees, Dimension pivotXType, float pivotX, Dimension pivotYType, float pivotY) { }
	}
	public class AnimationSet : Animation
	{
		public AnimationSet(bool shareInterpolator) { }
		public System.Collections.Generic.List<Animation> Animations { get; } = new System.Collections.Generic.List<Animation>();
		public void AddAnimation(Animation a) => Animations.Add(a);
	}
	public static class AnimationUtils
	{
		/// <summary>
		/// Any id gives a bare Animation, and any id given to LoadInterpolator gives a
		/// DecelerateInterpolator, where Android loads the named resource and throws when it is
		/// missing.
		/// </summary>
		public static Animation LoadAnimation(Context context, int id) => new Animation();
		public static IInterpolator LoadInterpolator(Context context, int id) => new DecelerateInterpolator();
		public static long CurrentAnimationTimeMillis() => Environment.TickCount64;
	}
}

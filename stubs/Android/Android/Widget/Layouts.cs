// Stand-in for Android.Widget layouts and simple views (LinearLayout, FrameLayout, RelativeLayout, ScrollView, ImageView,
// ProgressBar, SeekBar, Space): keep what is set on them; layout params keep weight, gravity and rules.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
	public enum Orientation { Horizontal = 0, Vertical = 1 }
	public enum LayoutRules { LeftOf = 0, RightOf = 1, Above = 2, Below = 3, AlignBaseline = 4, AlignLeft = 5, AlignTop = 6, AlignRight = 7, AlignBottom = 8, AlignParentLeft = 9, AlignParentTop = 10, AlignParentRight = 11, AlignParentBottom = 12, CenterInParent = 13, CenterHorizontal = 14, CenterVertical = 15, StartOf = 16, EndOf = 17, AlignStart = 18, AlignEnd = 19, AlignParentStart = 20, AlignParentEnd = 21 }

	public class FrameLayout : ViewGroup
	{
		public FrameLayout(Context context) : base(context) { }
		public FrameLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
		public FrameLayout(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { }
		public FrameLayout(Context context, IAttributeSet attrs, int defStyle, int defStyleRes) : base(context, attrs, defStyle) { }
		protected FrameLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
		public new class LayoutParams : MarginLayoutParams
		{
			public LayoutParams(int width, int height) : base(width, height) { }
			public LayoutParams(int width, int height, GravityFlags gravity) : base(width, height) { Gravity = gravity; }
			public LayoutParams(ViewGroup.LayoutParams source) : base(source) { if (source is LayoutParams f) Gravity = f.Gravity; }
			public LayoutParams(Context c, IAttributeSet attrs) : base(c, attrs) { }
			public GravityFlags Gravity { get; set; } = (GravityFlags)(-1);
		}
		public override ViewGroup.LayoutParams GenerateLayoutParams(IAttributeSet attrs) => new LayoutParams(Context, attrs);
		protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams() => new LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
		public virtual bool MeasureAllChildren { get; set; }
		public virtual void SetMeasureAllChildren(bool b) => MeasureAllChildren = b;
		public virtual Drawable Foreground { get; set; }
		public virtual GravityFlags ForegroundGravity { get; set; }
	}

	public class LinearLayout : ViewGroup
	{
		public LinearLayout(Context context) : base(context) { }
		public LinearLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
		public LinearLayout(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { }
		public LinearLayout(Context context, IAttributeSet attrs, int defStyle, int defStyleRes) : base(context, attrs, defStyle) { }
		protected LinearLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
		public const int Horizontal = 0, Vertical = 1;
		public new class LayoutParams : MarginLayoutParams
		{
			public LayoutParams(int width, int height) : base(width, height) { }
			public LayoutParams(int width, int height, float weight) : base(width, height) { Weight = weight; }
			public LayoutParams(ViewGroup.LayoutParams source) : base(source) { if (source is LayoutParams l) { Weight = l.Weight; Gravity = l.Gravity; } }
			public LayoutParams(Context c, IAttributeSet attrs) : base(c, attrs) { }
			public float Weight { get; set; }
			public GravityFlags Gravity { get; set; } = (GravityFlags)(-1);
		}
		public override ViewGroup.LayoutParams GenerateLayoutParams(IAttributeSet attrs) => new LayoutParams(Context, attrs);
		protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams() => Orientation == Orientation.Horizontal ? new LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent) : new LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
		public virtual Orientation Orientation { get; set; }
		public virtual GravityFlags Gravity { get; set; }
		public virtual void SetGravity(GravityFlags gravity) => Gravity = gravity;
		public virtual void SetHorizontalGravity(GravityFlags gravity) => Gravity = gravity;
		public virtual void SetVerticalGravity(GravityFlags gravity) => Gravity = gravity;
		public virtual float WeightSum { get; set; }
		public virtual bool BaselineAligned { get; set; } = true;
		public virtual Drawable DividerDrawable { get; set; }
		public virtual int ShowDividers { get; set; }
		/// <summary>Places the children one after another along the orientation.</summary>
		protected override void OnLayout(bool changed, int l, int t, int r, int b)
		{
			int pos = 0;
			for (int i = 0; i < ChildCount; i++)
			{
				var c = GetChildAt(i);
				if (c.Visibility == ViewStates.Gone) continue;
				var p = c.LayoutParameters;
				int w = p == null || p.Width == ViewGroup.LayoutParams.MatchParent ? r - l : p.Width == ViewGroup.LayoutParams.WrapContent ? c.MeasuredWidth : p.Width;
				int h = p == null || p.Height == ViewGroup.LayoutParams.MatchParent ? b - t : p.Height == ViewGroup.LayoutParams.WrapContent ? c.MeasuredHeight : p.Height;
				if (Orientation == Orientation.Vertical) { c.Layout(0, pos, w, pos + h); pos += h; }
				else { c.Layout(pos, 0, pos + w, h); pos += w; }
			}
		}
	}

	public class RelativeLayout : ViewGroup
	{
		public RelativeLayout(Context context) : base(context) { }
		public RelativeLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
		public RelativeLayout(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { }
		public RelativeLayout(Context context, IAttributeSet attrs, int defStyle, int defStyleRes) : base(context, attrs, defStyle) { }
		protected RelativeLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
		public const int True = -1;
		public new class LayoutParams : MarginLayoutParams
		{
			public LayoutParams(int width, int height) : base(width, height) { }
			public LayoutParams(ViewGroup.LayoutParams source) : base(source) { if (source is LayoutParams r) foreach (var kv in r.rules) rules[kv.Key] = kv.Value; }
			public LayoutParams(Context c, IAttributeSet attrs) : base(c, attrs) { }
			readonly Dictionary<LayoutRules, int> rules = new Dictionary<LayoutRules, int>();
			public void AddRule(LayoutRules verb) => rules[verb] = True;
			public void AddRule(LayoutRules verb, int anchor) => rules[verb] = anchor;
			public void RemoveRule(LayoutRules verb) => rules.Remove(verb);
			public int GetRule(LayoutRules verb) => rules.TryGetValue(verb, out var v) ? v : 0;
			public int[] GetRules() { var a = new int[22]; foreach (var kv in rules) a[(int)kv.Key] = kv.Value; return a; }
			public bool AlignWithParent { get; set; }
		}
		public override ViewGroup.LayoutParams GenerateLayoutParams(IAttributeSet attrs) => new LayoutParams(Context, attrs);
		protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams() => new LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
		public virtual GravityFlags Gravity { get; set; }
		public virtual void SetGravity(GravityFlags gravity) => Gravity = gravity;
	}

	public class AbsoluteLayout : ViewGroup
	{
		public AbsoluteLayout(Context context) : base(context) { }
		public AbsoluteLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
		protected AbsoluteLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
		public new class LayoutParams : ViewGroup.LayoutParams { public LayoutParams(int width, int height, int x, int y) : base(width, height) { X = x; Y = y; } public int X { get; set; } public int Y { get; set; } }
	}

	public class ScrollView : FrameLayout
	{
		public ScrollView(Context context) : base(context) { }
		public ScrollView(Context context, IAttributeSet attrs) : base(context, attrs) { }
		public ScrollView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { }
		protected ScrollView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
		public virtual bool FillViewport { get; set; }
		public virtual bool SmoothScrollingEnabled { get; set; } = true;
		public virtual void SmoothScrollTo(int x, int y) => ScrollTo(x, y);
		public virtual void SmoothScrollBy(int x, int y) => ScrollBy(x, y);
		public virtual bool FullScroll(FocusSearchDirection direction) { ScrollTo(0, direction == FocusSearchDirection.Down ? Math.Max(0, (GetChildAt(0)?.Height ?? 0) - Height) : 0); return true; }
		public virtual bool PageScroll(FocusSearchDirection direction) => FullScroll(direction);
		public virtual int MaxScrollAmount => Height / 2;
		public override bool CanScrollVertically(int direction) => direction < 0 ? ScrollY > 0 : ScrollY < (GetChildAt(0)?.Height ?? 0) - Height;
	}
	public class HorizontalScrollView : FrameLayout
	{
		public HorizontalScrollView(Context context) : base(context) { }
		public HorizontalScrollView(Context context, IAttributeSet attrs) : base(context, attrs) { }
		public HorizontalScrollView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { }
		protected HorizontalScrollView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
		public virtual void SmoothScrollTo(int x, int y) => ScrollTo(x, y);
		public virtual bool FullScroll(FocusSearchDirection direction) { ScrollTo(direction == FocusSearchDirection.Right ? Math.Max(0, (GetChildAt(0)?.Width ?? 0) - Width) : 0, 0); return true; }
	}

	public class Space : View
	{
		protected Space(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
		public Space(Context context) : base(context) { }
		public Space(Context context, IAttributeSet attrs) : base(context, attrs) { }
	}

	public class ImageView : View
	{
		public ImageView(Context context) : base(context) { }
		public ImageView(Context context, IAttributeSet attrs) : base(context, attrs) { }
		public ImageView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { }
		public ImageView(Context context, IAttributeSet attrs, int defStyle, int defStyleRes) : base(context, attrs, defStyle) { }
		protected ImageView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
		public enum ScaleType { Matrix, FitXy, FitStart, FitCenter, FitEnd, Center, CenterCrop, CenterInside }
		public virtual Drawable Drawable { get; private set; }
		public virtual Bitmap ImageBitmap { get; private set; }
		public virtual int ImageResource { get; private set; }
		public virtual ColorFilter ColorFilter { get; private set; }
		public virtual Color? ColorFilterColor { get; private set; }
		public virtual ScaleType GetScaleType() => scaleType;
		ScaleType scaleType = ScaleType.FitCenter;
		public virtual void SetScaleType(ScaleType scaleType) => this.scaleType = scaleType;
		public virtual void SetImageBitmap(Bitmap bm) { ImageBitmap = bm; Drawable = bm == null ? null : new BitmapDrawable(Resources, bm); ImageResource = 0; }
		public virtual void SetImageDrawable(Drawable drawable) { Drawable = drawable; ImageBitmap = (drawable as BitmapDrawable)?.Bitmap; ImageResource = 0; }
		public virtual void SetImageResource(int resId) { ImageResource = resId; Drawable = null; ImageBitmap = null; }
		public virtual void SetImageURI(Android.Net.Uri uri) { ImageUri = uri; }
		public Android.Net.Uri ImageUri { get; private set; }
		public virtual void SetColorFilter(Color color) { ColorFilterColor = color; }
		public virtual void SetColorFilter(Color color, PorterDuff.Mode mode) { ColorFilterColor = color; }
		public virtual void SetColorFilter(ColorFilter cf) => ColorFilter = cf;
		public virtual void ClearColorFilter() { ColorFilter = null; ColorFilterColor = null; }
		public virtual int ImageAlpha { get; set; } = 255;
		public virtual void SetAlpha(int alpha) => ImageAlpha = alpha;
		public virtual bool AdjustViewBounds { get; set; }
		public virtual void SetAdjustViewBounds(bool b) => AdjustViewBounds = b;
		public virtual void SetMaxHeight(int h) { }
		public virtual void SetMaxWidth(int w) { }
		public virtual Matrix ImageMatrix { get; set; } = new Matrix();
	}
	public class ImageButton : ImageView
	{
		public ImageButton(Context context) : base(context) { Clickable = true; Focusable = true; }
		public ImageButton(Context context, IAttributeSet attrs) : base(context, attrs) { Clickable = true; Focusable = true; }
		public ImageButton(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { Clickable = true; Focusable = true; }
		protected ImageButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { Clickable = true; }
	}

	public class ProgressBar : View
	{
		int progress, max = 100;
		public ProgressBar(Context context) : base(context) { }
		public ProgressBar(Context context, IAttributeSet attrs) : base(context, attrs) { }
		public ProgressBar(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { }
		public ProgressBar(Context context, IAttributeSet attrs, int defStyle, int defStyleRes) : base(context, attrs, defStyle) { }
		protected ProgressBar(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
		public virtual int Max { get => max; set { max = value; if (progress > max) progress = max; } }
		public virtual int Min { get; set; }
		public virtual int Progress { get => progress; set => SetProgressCore(value, false); }
		public virtual int SecondaryProgress { get; set; }
		public virtual bool Indeterminate { get; set; }
		public virtual Drawable ProgressDrawable { get; set; }
		public virtual Drawable IndeterminateDrawable { get; set; }
		public virtual Android.Content.Res.ColorStateList ProgressTintList { get; set; }
		public virtual Android.Content.Res.ColorStateList ProgressBackgroundTintList { get; set; }
		public virtual Android.Content.Res.ColorStateList IndeterminateTintList { get; set; }
		public virtual void SetProgress(int value, bool animate) => SetProgressCore(value, false);
		public virtual void IncrementProgressBy(int diff) => SetProgressCore(progress + diff, false);
		internal virtual void SetProgressCore(int value, bool fromUser) { value = Math.Max(Min, Math.Min(max, value)); if (value == progress) return; progress = value; OnProgressRefresh(fromUser); }
		internal virtual void OnProgressRefresh(bool fromUser) { }
	}
	public abstract class AbsSeekBar : ProgressBar
	{
		protected AbsSeekBar(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
		protected AbsSeekBar(Context context) : base(context) { }
		protected AbsSeekBar(Context context, IAttributeSet attrs) : base(context, attrs) { }
		public virtual Drawable Thumb { get; set; }
		public virtual int KeyProgressIncrement { get; set; } = 1;
	}
	public class SeekBar : AbsSeekBar
	{
		protected SeekBar(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
		public SeekBar(Context context) : base(context) { }
		public SeekBar(Context context, IAttributeSet attrs) : base(context, attrs) { }
		public SeekBar(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs) { }
		public SeekBar(Context context, IAttributeSet attrs, int defStyle, int defStyleRes) : base(context, attrs) { }
		public interface IOnSeekBarChangeListener { void OnProgressChanged(SeekBar seekBar, int progress, bool fromUser); void OnStartTrackingTouch(SeekBar seekBar); void OnStopTrackingTouch(SeekBar seekBar); }
		public class ProgressChangedEventArgs : EventArgs { public ProgressChangedEventArgs(SeekBar seekBar, int progress, bool fromUser) { SeekBar = seekBar; Progress = progress; FromUser = fromUser; } public SeekBar SeekBar { get; } public int Progress { get; } public bool FromUser { get; } }
		public class StartTrackingTouchEventArgs : EventArgs { public StartTrackingTouchEventArgs(SeekBar seekBar) { SeekBar = seekBar; } public SeekBar SeekBar { get; } }
		public class StopTrackingTouchEventArgs : EventArgs { public StopTrackingTouchEventArgs(SeekBar seekBar) { SeekBar = seekBar; } public SeekBar SeekBar { get; } }
		public event EventHandler<ProgressChangedEventArgs> ProgressChanged;
		public event EventHandler<StartTrackingTouchEventArgs> StartTrackingTouch;
		public event EventHandler<StopTrackingTouchEventArgs> StopTrackingTouch;
		IOnSeekBarChangeListener listener;
		public virtual void SetOnSeekBarChangeListener(IOnSeekBarChangeListener l) => listener = l;
		internal override void OnProgressRefresh(bool fromUser) { listener?.OnProgressChanged(this, Progress, fromUser); ProgressChanged?.Invoke(this, new ProgressChangedEventArgs(this, Progress, fromUser)); }
		/// <summary>What a user drag to <paramref name="value"/> does: start tracking, progress changed (from user), stop tracking.</summary>
		public void DragTo(int value)
		{
			listener?.OnStartTrackingTouch(this); StartTrackingTouch?.Invoke(this, new StartTrackingTouchEventArgs(this));
			SetProgressCore(value, true);
			listener?.OnStopTrackingTouch(this); StopTrackingTouch?.Invoke(this, new StopTrackingTouchEventArgs(this));
		}
	}
	public class RatingBar : AbsSeekBar
	{
		protected RatingBar(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
		public RatingBar(Context context) : base(context) { }
		public RatingBar(Context context, IAttributeSet attrs) : base(context, attrs) { }
		public float Rating { get; set; }
		public int NumStars { get; set; } = 5;
	}
}

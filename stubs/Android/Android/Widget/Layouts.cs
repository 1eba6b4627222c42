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
		/// <summary>
		/// Sets the whole gravity, so both axes change; Android's SetHorizontalGravity and
		/// SetVerticalGravity change only their own axis and keep the other.
		/// </summary>
		public virtual void SetHorizontalGravity(GravityFlags gravity) => Gravity = gravity;
		public virtual void SetVerticalGravity(GravityFlags gravity) => Gravity = gravity;
		public virtual float WeightSum { get; set; }
		/// <summary>
		/// BaselineAligned, DividerDrawable and ShowDividers are only stored, and no measuring or
		/// placing here reads them; Android aligns baselines and draws and spaces dividers.
		/// </summary>
		public virtual bool BaselineAligned { get; set; } = true;
		public virtual Drawable DividerDrawable { get; set; }
		public virtual int ShowDividers { get; set; }
		bool IsVertical => Orientation == Orientation.Vertical;
		/// <summary>Measures the children one after another along the orientation; what is left goes to the weighted ones.</summary>
		protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
		{
			int along = IsVertical ? heightMeasureSpec : widthMeasureSpec, across = IsVertical ? widthMeasureSpec : heightMeasureSpec;
			int used = 0, cross = 0; float weights = 0;
			var shown = new List<View>();
			for (int i = 0; i < ChildCount; i++) if (GetChildAt(i).Visibility != ViewStates.Gone) shown.Add(GetChildAt(i));
			int Margins(View c, bool a) { var m = c.LayoutParameters as MarginLayoutParams; return m == null ? 0 : a == IsVertical ? m.TopMargin + m.BottomMargin : m.LeftMargin + m.RightMargin; }
			void MeasureOne(View c, int alongSpec) { if (IsVertical) MeasureChildWithMargins(c, across, 0, alongSpec, 0); else MeasureChildWithMargins(c, alongSpec, 0, across, 0); }
			int Along(View c) => IsVertical ? c.MeasuredHeight : c.MeasuredWidth;
			int padAlong = IsVertical ? PaddingTop + PaddingBottom : PaddingLeft + PaddingRight;
			foreach (var c in shown)
			{
				float w = (c.LayoutParameters as LayoutParams)?.Weight ?? 0;
				weights += w;
				if (w > 0 && MeasureSpec.GetMode(along) == MeasureSpecMode.Exactly) continue;
				int left = Math.Max(0, MeasureSpec.GetSize(along) - used);
				MeasureOne(c, MeasureSpec.GetMode(along) == MeasureSpecMode.Unspecified ? along : MeasureSpec.MakeMeasureSpec(left, MeasureSpec.GetMode(along) == MeasureSpecMode.Exactly && (IsVertical ? c.LayoutParameters?.Height : c.LayoutParameters?.Width) == ViewGroup.LayoutParams.MatchParent ? MeasureSpecMode.AtMost : MeasureSpec.GetMode(along)));
				used += Along(c) + Margins(c, true);
			}
			if (weights > 0 && MeasureSpec.GetMode(along) != MeasureSpecMode.Unspecified)
			{
				int rest = Math.Max(0, MeasureSpec.GetSize(along) - padAlong - used);
				foreach (var c in shown)
				{
					float w = (c.LayoutParameters as LayoutParams)?.Weight ?? 0;
					if (w <= 0) continue;
					int size = (int)(rest * w / (WeightSum > 0 ? WeightSum : weights)) + (MeasureSpec.GetMode(along) == MeasureSpecMode.Exactly ? 0 : Along(c));
					used -= MeasureSpec.GetMode(along) == MeasureSpecMode.Exactly ? 0 : Along(c) + Margins(c, true);
					var m = c.LayoutParameters as MarginLayoutParams;
					int cs = GetChildMeasureSpec(across, (IsVertical ? PaddingLeft + PaddingRight : PaddingTop + PaddingBottom) + Margins(c, false), IsVertical ? c.LayoutParameters.Width : c.LayoutParameters.Height);
					var exact = MeasureSpec.MakeMeasureSpec(Math.Max(0, size), MeasureSpecMode.Exactly);
					if (IsVertical) c.Measure(cs, exact); else c.Measure(exact, cs);
					used += Along(c) + Margins(c, true);
				}
			}
			foreach (var c in shown) cross = Math.Max(cross, (IsVertical ? c.MeasuredWidth : c.MeasuredHeight) + Margins(c, false));
			int w0 = IsVertical ? cross + PaddingLeft + PaddingRight : used + padAlong, h0 = IsVertical ? used + padAlong : cross + PaddingTop + PaddingBottom;
			SetMeasuredDimension(ResolveSize(Math.Max(w0, MinimumWidth), widthMeasureSpec), ResolveSize(Math.Max(h0, MinimumHeight), heightMeasureSpec));
			foreach (var c in shown) // children that match a parent that wraps them across take its size
				if ((IsVertical ? c.LayoutParameters?.Width : c.LayoutParameters?.Height) == ViewGroup.LayoutParams.MatchParent && MeasureSpec.GetMode(across) != MeasureSpecMode.Exactly)
				{
					int cs = MeasureSpec.MakeMeasureSpec(Math.Max(0, (IsVertical ? MeasuredWidth - PaddingLeft - PaddingRight : MeasuredHeight - PaddingTop - PaddingBottom) - Margins(c, false)), MeasureSpecMode.Exactly);
					int a = MeasureSpec.MakeMeasureSpec(Along(c), MeasureSpecMode.Exactly);
					if (IsVertical) c.Measure(cs, a); else c.Measure(a, cs);
				}
		}
		/// <summary>Places the children one after another along the orientation, at their measured sizes and margins.</summary>
		protected override void OnLayout(bool changed, int l, int t, int r, int b)
		{
			int pos = IsVertical ? PaddingTop : PaddingLeft;
			for (int i = 0; i < ChildCount; i++)
			{
				var c = GetChildAt(i);
				if (c.Visibility == ViewStates.Gone) continue;
				var m = c.LayoutParameters as MarginLayoutParams;
				// A child without its own gravity goes to the left (or the top, when horizontal),
				// and the layout's own Gravity is never read here; Android uses the layout's
				// gravity for such children and to shift all children along the orientation.
				int g = (int)((c.LayoutParameters as LayoutParams)?.Gravity ?? (GravityFlags)(-1));
				if (IsVertical)
				{
					pos += m?.TopMargin ?? 0;
					int x = Place(g == -1 ? 3 : g & 7, PaddingLeft + (m?.LeftMargin ?? 0), r - l - PaddingRight - (m?.RightMargin ?? 0), c.MeasuredWidth, 1, 5);
					c.Layout(x, pos, x + c.MeasuredWidth, pos + c.MeasuredHeight);
					pos += c.MeasuredHeight + (m?.BottomMargin ?? 0);
				}
				else
				{
					pos += m?.LeftMargin ?? 0;
					int y = Place(g == -1 ? 48 : g & 0x70, PaddingTop + (m?.TopMargin ?? 0), b - t - PaddingBottom - (m?.BottomMargin ?? 0), c.MeasuredHeight, 16, 80);
					c.Layout(pos, y, pos + c.MeasuredWidth, y + c.MeasuredHeight);
					pos += c.MeasuredWidth + (m?.RightMargin ?? 0);
				}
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
			/// <summary>
			/// Only stored: no rule here falls back to the parent when the anchor is gone, as
			/// Android does when this is set.
			/// </summary>
			public bool AlignWithParent { get; set; }
		}
		public override ViewGroup.LayoutParams GenerateLayoutParams(IAttributeSet attrs) => new LayoutParams(Context, attrs);
		protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams() => new LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
		public virtual GravityFlags Gravity { get; set; }
		public virtual void SetGravity(GravityFlags gravity) => Gravity = gravity;

		readonly Dictionary<View, Rect> places = new Dictionary<View, Rect>();
		/// <summary>Measures and places each child by its rules (aligned to the parent, beside or aligned with a sibling, centred), siblings named
		/// before their use (a second round settles the rest); a wrapping layout takes the extent of its children.</summary>
		protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
		{
			// An unspecified spec is taken as Display.Width or Display.Height here; Android
			// measures such a RelativeLayout with no bound.
			int W = MeasureSpec.GetMode(widthMeasureSpec) == MeasureSpecMode.Unspecified ? Display.Width : MeasureSpec.GetSize(widthMeasureSpec);
			int H = MeasureSpec.GetMode(heightMeasureSpec) == MeasureSpecMode.Unspecified ? Display.Height : MeasureSpec.GetSize(heightMeasureSpec);
			places.Clear();
			int right = 0, bottom = 0;
			for (int round = 0; round < 2; round++)
				for (int i = 0; i < ChildCount; i++)
				{
					var c = GetChildAt(i);
					if (c.Visibility == ViewStates.Gone) continue;
					var p = c.LayoutParameters as LayoutParams ?? new LayoutParams(c.LayoutParameters ?? GenerateDefaultLayoutParams());
					Rect Of(LayoutRules rule) { int id = p.GetRule(rule); if (id == 0) return null; for (int j = 0; j < ChildCount; j++) if (GetChildAt(j).Id == id) return places.TryGetValue(GetChildAt(j), out var r) ? r : null; return null; }
					int? l = null, r2 = null, t = null, b = null;
					if (p.GetRule(LayoutRules.AlignParentLeft) != 0 || p.GetRule(LayoutRules.AlignParentStart) != 0) l = PaddingLeft + p.LeftMargin;
					if (p.GetRule(LayoutRules.AlignParentRight) != 0 || p.GetRule(LayoutRules.AlignParentEnd) != 0) r2 = W - PaddingRight - p.RightMargin;
					if (p.GetRule(LayoutRules.AlignParentTop) != 0) t = PaddingTop + p.TopMargin;
					if (p.GetRule(LayoutRules.AlignParentBottom) != 0) b = H - PaddingBottom - p.BottomMargin;
					if ((Of(LayoutRules.RightOf) ?? Of(LayoutRules.EndOf)) is Rect ro) l = ro.Right + p.LeftMargin;
					if ((Of(LayoutRules.LeftOf) ?? Of(LayoutRules.StartOf)) is Rect lo) r2 = lo.Left - p.RightMargin;
					if (Of(LayoutRules.Below) is Rect be) t = be.Bottom + p.TopMargin;
					if (Of(LayoutRules.Above) is Rect ab) b = ab.Top - p.BottomMargin;
					if ((Of(LayoutRules.AlignLeft) ?? Of(LayoutRules.AlignStart)) is Rect al) l = al.Left + p.LeftMargin;
					if ((Of(LayoutRules.AlignRight) ?? Of(LayoutRules.AlignEnd)) is Rect ar) r2 = ar.Right - p.RightMargin;
					if (Of(LayoutRules.AlignTop) is Rect at) t = at.Top + p.TopMargin;
					if (Of(LayoutRules.AlignBottom) is Rect abo) b = abo.Bottom - p.BottomMargin;
					int Spec(int? start, int? end, int lo0, int hi0, int size, int mode)
					{
						int avail = Math.Max(0, (end ?? hi0) - (start ?? lo0));
						if (size >= 0) return MeasureSpec.MakeMeasureSpec(size, MeasureSpecMode.Exactly);
						if (mode == (int)MeasureSpecMode.Unspecified && start == null && end == null) return MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified);
						return MeasureSpec.MakeMeasureSpec(avail, size == ViewGroup.LayoutParams.MatchParent ? MeasureSpecMode.Exactly : MeasureSpecMode.AtMost);
					}
					c.Measure(Spec(l, r2, PaddingLeft + p.LeftMargin, W - PaddingRight - p.RightMargin, p.Width, (int)MeasureSpec.GetMode(widthMeasureSpec)),
						Spec(t, b, PaddingTop + p.TopMargin, H - PaddingBottom - p.BottomMargin, p.Height, (int)MeasureSpec.GetMode(heightMeasureSpec)));
					// Of the layout's Gravity, only centring is used; Android shifts the whole
					// group of children for any gravity, such as right or bottom.
					int x = l ?? (r2 is int rr ? rr - c.MeasuredWidth : p.GetRule(LayoutRules.CenterInParent) != 0 || p.GetRule(LayoutRules.CenterHorizontal) != 0 || ((int)Gravity & 7) == 1 ? (W - c.MeasuredWidth) / 2 : PaddingLeft + p.LeftMargin);
					int y = t ?? (b is int bb ? bb - c.MeasuredHeight : p.GetRule(LayoutRules.CenterInParent) != 0 || p.GetRule(LayoutRules.CenterVertical) != 0 || ((int)Gravity & 0x70) == 16 ? (H - c.MeasuredHeight) / 2 : PaddingTop + p.TopMargin);
					places[c] = new Rect(x, y, x + c.MeasuredWidth, y + c.MeasuredHeight);
					if (round == 1) { right = Math.Max(right, x + c.MeasuredWidth + p.RightMargin); bottom = Math.Max(bottom, y + c.MeasuredHeight + p.BottomMargin); }
				}
			SetMeasuredDimension(ResolveSize(Math.Max(right + PaddingRight, MinimumWidth), widthMeasureSpec), ResolveSize(Math.Max(bottom + PaddingBottom, MinimumHeight), heightMeasureSpec));
		}
		protected override void OnLayout(bool changed, int l, int t, int r, int b)
		{
			for (int i = 0; i < ChildCount; i++)
				if (places.TryGetValue(GetChildAt(i), out var p)) GetChildAt(i).Layout(p.Left, p.Top, p.Right, p.Bottom);
		}
	}

	public class AbsoluteLayout : ViewGroup
	{
		public AbsoluteLayout(Context context) : base(context) { }
		public AbsoluteLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
		protected AbsoluteLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
		/// <summary>
		/// AbsoluteLayout overrides no measuring or placing that reads X and Y; Android's
		/// AbsoluteLayout places each child at them.
		/// </summary>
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
		/// <summary>
		/// Jumps at once; Android animates the scroll.
		/// </summary>
		public virtual void SmoothScrollTo(int x, int y) => ScrollTo(x, y);
		public virtual void SmoothScrollBy(int x, int y) => ScrollBy(x, y);
		/// <summary>
		/// Unlike Android, this moves no focus to the first or last focusable child, and it returns
		/// true every time.
		/// </summary>
		public virtual bool FullScroll(FocusSearchDirection direction) { ScrollTo(0, direction == FocusSearchDirection.Down ? Math.Max(0, (GetChildAt(0)?.Height ?? 0) - Height) : 0); return true; }
		/// <summary>
		/// Scrolls all the way to the top or the end; Android's PageScroll moves by one page.
		/// </summary>
		public virtual bool PageScroll(FocusSearchDirection direction) => FullScroll(direction);
		public virtual int MaxScrollAmount => Height / 2;
		public override bool CanScrollVertically(int direction) => direction < 0 ? ScrollY > 0 : ScrollY < (GetChildAt(0)?.Height ?? 0) - Height;
		/// <summary>The content is as tall as it wants (it scrolls); with FillViewport it is at least as tall as the view.</summary>
		protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
		{
			base.OnMeasure(widthMeasureSpec, MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified));
			int h = ResolveSize(MeasuredHeight, heightMeasureSpec);
			SetMeasuredDimension(MeasuredWidth, h);
			if (GetChildAt(0) is View c && c.Visibility != ViewStates.Gone && FillViewport && c.MeasuredHeight < h)
				c.Measure(MeasureSpec.MakeMeasureSpec(c.MeasuredWidth, MeasureSpecMode.Exactly), MeasureSpec.MakeMeasureSpec(h - PaddingTop - PaddingBottom, MeasureSpecMode.Exactly));
		}
	}
	public class HorizontalScrollView : FrameLayout
	{
		public HorizontalScrollView(Context context) : base(context) { }
		public HorizontalScrollView(Context context, IAttributeSet attrs) : base(context, attrs) { }
		public HorizontalScrollView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { }
		protected HorizontalScrollView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
		public virtual void SmoothScrollTo(int x, int y) => ScrollTo(x, y);
		public virtual bool FullScroll(FocusSearchDirection direction) { ScrollTo(direction == FocusSearchDirection.Right ? Math.Max(0, (GetChildAt(0)?.Width ?? 0) - Width) : 0, 0); return true; }
		/// <summary>The content is as wide as it wants (it scrolls).</summary>
		protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
		{
			var c = GetChildAt(0);
			if (c != null && c.Visibility != ViewStates.Gone)
				c.Measure(MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified), GetChildMeasureSpec(heightMeasureSpec, PaddingTop + PaddingBottom, c.LayoutParameters?.Height ?? ViewGroup.LayoutParams.MatchParent));
			SetMeasuredDimension(ResolveSize((c?.MeasuredWidth ?? 0) + PaddingLeft + PaddingRight, widthMeasureSpec), ResolveSize((c?.MeasuredHeight ?? 0) + PaddingTop + PaddingBottom, heightMeasureSpec));
		}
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
		/// <summary>
		/// Drawable becomes null here because no resource is loaded; in Android the view resolves
		/// the resource, and Drawable returns it.
		/// </summary>
		public virtual void SetImageResource(int resId) { ImageResource = resId; Drawable = null; ImageBitmap = null; }
		/// <summary>
		/// Only stores the URI, and Drawable, ImageBitmap and ImageResource keep their old values;
		/// Android loads the URI and replaces the image.
		/// </summary>
		public virtual void SetImageURI(Android.Net.Uri uri) { ImageUri = uri; }
		public Android.Net.Uri ImageUri { get; private set; }
		/// <summary>
		/// Only the color is kept, any mode is dropped, and ColorFilter is left as it was; Android
		/// builds a PorterDuffColorFilter from the color and mode, using SRC_ATOP when no mode is
		/// given, and returns it as the filter.
		/// </summary>
		public virtual void SetColorFilter(Color color) { ColorFilterColor = color; }
		public virtual void SetColorFilter(Color color, PorterDuff.Mode mode) { ColorFilterColor = color; }
		public virtual void SetColorFilter(ColorFilter cf) => ColorFilter = cf;
		public virtual void ClearColorFilter() { ColorFilter = null; ColorFilterColor = null; }
		public virtual int ImageAlpha { get; set; } = 255;
		public virtual void SetAlpha(int alpha) => ImageAlpha = alpha;
		public virtual bool AdjustViewBounds { get; set; }
		public virtual void SetAdjustViewBounds(bool b) => AdjustViewBounds = b;
		/// <summary>
		/// Both maxima are dropped; Android keeps them and uses them in measuring when
		/// AdjustViewBounds is set.
		/// </summary>
		public virtual void SetMaxHeight(int h) { }
		public virtual void SetMaxWidth(int w) { }
		public virtual Matrix ImageMatrix { get; set; } = new Matrix();
		/// <summary>An image wraps to an icon's size (48dp; the drawables are blank placeholders).</summary>
		protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
		{
			int icon = (int)(48 * (Context?.Resources?.DisplayMetrics?.Density ?? 1f));
			SetMeasuredDimension(ResolveSize(Math.Max(icon, MinimumWidth), widthMeasureSpec), ResolveSize(Math.Max(icon, MinimumHeight), heightMeasureSpec));
		}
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
		/// <summary>
		/// Lowering Max clamps Progress without calling OnProgressRefresh, so a SeekBar's listener
		/// and event do not fire, and Max may go below Min; Android raises max to min and reports
		/// the clamped progress.
		/// </summary>
		public virtual int Max { get => max; set { max = value; if (progress > max) progress = max; } }
		public virtual int Min { get; set; }
		public virtual int Progress { get => progress; set => SetProgressCore(value, false); }
		/// <summary>
		/// Stored as given; Android clamps the secondary progress to the Min to Max range.
		/// </summary>
		public virtual int SecondaryProgress { get; set; }
		public virtual bool Indeterminate { get; set; }
		public virtual Drawable ProgressDrawable { get; set; }
		public virtual Drawable IndeterminateDrawable { get; set; }
		public virtual Android.Content.Res.ColorStateList ProgressTintList { get; set; }
		public virtual Android.Content.Res.ColorStateList ProgressBackgroundTintList { get; set; }
		public virtual Android.Content.Res.ColorStateList IndeterminateTintList { get; set; }
		public virtual void SetProgress(int value, bool animate) => SetProgressCore(value, false);
		public virtual void IncrementProgressBy(int diff) => SetProgressCore(progress + diff, false);
		/// <summary>
		/// Clamps to Min and Max and reports only a real change. The animate flag is dropped, and
		/// Indeterminate does not block the change; Android ignores progress that is set while the
		/// bar is indeterminate.
		/// </summary>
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
		public override int MinimumHeight { get => Math.Max(base.MinimumHeight, 16); set => base.MinimumHeight = value; } // its thumb's height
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
		/// <summary>
		/// Rating and NumStars are plain values that are not tied to Progress or Max; in Android
		/// the rating is derived from the progress.
		/// </summary>
		public float Rating { get; set; }
		public int NumStars { get; set; } = 5;
	}
}

// Stand-in for Android.Graphics.Drawables: drawables keep their colour, bitmap, bounds and state; Draw paints what it can on a Canvas.
using System;
using System.Collections.Generic;
using Android.Content.Res;

namespace Android.Graphics.Drawables
{
	/// <summary>
	/// Keeps the bounds, state, alpha, filter and tint that callers set, but only ColorDrawable,
	/// BitmapDrawable, GradientDrawable and LayerDrawable paint anything, each over Bounds, and no
	/// Draw applies alpha, colour filter or tint. Unlike Android, tint mode, layer and inset
	/// insets, gradient type, dash settings and transitions are ignored here. GradientDrawable
	/// paints only a rectangle of its SetColor colour and skips shape, corners, stroke and gradient
	/// colours. StateListDrawable never picks a drawable for the current state.
	/// ConstantState.NewDrawable hands back the same instance, not a new one.
	/// </summary>
	public abstract class Drawable : Java.Lang.Object
	{
		public Rect Bounds { get; set; } = new Rect();
		public virtual int IntrinsicWidth => -1;
		public virtual int IntrinsicHeight => -1;
		public virtual int MinimumWidth => Math.Max(0, IntrinsicWidth);
		public virtual int MinimumHeight => Math.Max(0, IntrinsicHeight);
		public virtual int Alpha { get; set; } = 255;
		public virtual int Opacity => (int)Format.Translucent;
		public virtual ColorFilter ColorFilter { get; set; }
		public virtual int[] GetState() => state;
		int[] state = new int[0];
		public virtual bool SetState(int[] stateSet) { state = stateSet; return true; }
		public virtual bool IsStateful => false;
		public virtual int Level { get; set; }
		public virtual bool SetVisible(bool visible, bool restart) => true;
		public virtual Drawable Current => this;
		public virtual void SetBounds(int left, int top, int right, int bottom) => Bounds = new Rect(left, top, right, bottom);
		public virtual void SetColorFilter(Color color, PorterDuff.Mode mode) => ColorFilter = new PorterDuffColorFilter(color, mode);
		public virtual void SetColorFilter(ColorFilter cf) => ColorFilter = cf;
		public virtual void ClearColorFilter() => ColorFilter = null;
		public virtual void SetTint(int tint) => TintColor = new Color(tint);
		public virtual void SetTintList(ColorStateList tint) => TintList = tint;
		public virtual void SetTintMode(PorterDuff.Mode mode) { }
		public Color? TintColor { get; private set; }
		public ColorStateList TintList { get; private set; }
		public virtual Drawable Mutate() => this;
		public virtual void Draw(Canvas canvas) { }
		public virtual void InvalidateSelf() { }
		public virtual ConstantState GetConstantState() => new ConstantState(this);
		public class ConstantState : Java.Lang.Object { readonly Drawable d; public ConstantState(Drawable d) { this.d = d; } public virtual Drawable NewDrawable() => d; public virtual Drawable NewDrawable(Resources res) => d; }
		public static Drawable CreateFromPath(string pathName) { var b = BitmapFactory.DecodeFile(pathName); return b == null ? null : new BitmapDrawable(b); }
		public static Drawable CreateFromStream(System.IO.Stream stream, string srcName) { var b = BitmapFactory.DecodeStream(stream); return b == null ? null : new BitmapDrawable(b); }
	}

	public class ColorDrawable : Drawable
	{
		public ColorDrawable() { }
		public ColorDrawable(Color color) { Color = color; }
		public Color Color { get; set; }
		public override int Alpha { get => Color.A; set => Color = new Color(Color.R, Color.G, Color.B, value); }
		public override void Draw(Canvas canvas) { canvas.DrawRect(Bounds, new Paint { Color = Color }); }
	}

	public class BitmapDrawable : Drawable
	{
		public BitmapDrawable() { }
		public BitmapDrawable(Bitmap bitmap) { Bitmap = bitmap; }
		public BitmapDrawable(Resources res, Bitmap bitmap) { Bitmap = bitmap; }
		public BitmapDrawable(Resources res, string filepath) { Bitmap = BitmapFactory.DecodeFile(filepath); }
		public BitmapDrawable(Resources res, System.IO.Stream stream) { Bitmap = BitmapFactory.DecodeStream(stream); }
		public Bitmap Bitmap { get; private set; }
		public Paint Paint { get; } = new Paint();
		public Shader.TileMode TileModeX { get; set; }
		public Shader.TileMode TileModeY { get; set; }
		public void SetTileModeXY(Shader.TileMode x, Shader.TileMode y) { TileModeX = x; TileModeY = y; }
		public override int IntrinsicWidth => Bitmap?.Width ?? -1;
		public override int IntrinsicHeight => Bitmap?.Height ?? -1;
		public override void Draw(Canvas canvas) { if (Bitmap != null) canvas.DrawBitmap(Bitmap, null, Bounds, Paint); }
	}

	public class GradientDrawable : Drawable
	{
		public enum Orientation { TopBottom, TrBl, RightLeft, BrTl, BottomTop, BlTr, LeftRight, TlBr }
		public const int Rectangle = 0, Oval = 1, Line = 2, Ring = 3;
		public GradientDrawable() { }
		public GradientDrawable(Orientation orientation, int[] colors) { GradientOrientation = orientation; Colors = colors; }
		public Orientation GradientOrientation { get; set; }
		public int[] Colors { get; set; }
		public Color? Color { get; private set; }
		public int Shape { get; private set; }
		public float CornerRadius { get; private set; }
		public float[] CornerRadii { get; private set; }
		public int StrokeWidth { get; private set; }
		public Color StrokeColor { get; private set; }
		public void SetColor(Color color) => Color = color;
		public void SetColor(int argb) => Color = new Color(argb);
		public void SetColors(int[] colors) => Colors = colors;
		public void SetShape(int shape) => Shape = shape;
		public void SetShape(ShapeType shape) => Shape = (int)shape;
		public void SetCornerRadius(float radius) => CornerRadius = radius;
		public void SetCornerRadii(float[] radii) => CornerRadii = radii;
		public void SetStroke(int width, Color color) { StrokeWidth = width; StrokeColor = color; }
		public void SetStroke(int width, Color color, float dashWidth, float dashGap) => SetStroke(width, color);
		public void SetSize(int width, int height) { w = width; h = height; }
		int w = -1, h = -1;
		public override int IntrinsicWidth => w;
		public override int IntrinsicHeight => h;
		public void SetGradientType(int t) { }
		public override void Draw(Canvas canvas) { if (Color is Color c) canvas.DrawRect(Bounds, new Paint { Color = c }); }
	}
	public enum ShapeType { Rectangle = 0, Oval = 1, Line = 2, Ring = 3 }

	public class LayerDrawable : Drawable
	{
		readonly List<Drawable> layers;
		public LayerDrawable(Drawable[] layers) { this.layers = new List<Drawable>(layers); }
		public int NumberOfLayers => layers.Count;
		public Drawable GetDrawable(int index) => layers[index];
		public void SetLayerInset(int index, int l, int t, int r, int b) { }
		public override void Draw(Canvas canvas) { foreach (var d in layers) { d.Bounds = Bounds; d.Draw(canvas); } }
	}
	public class StateListDrawable : Drawable
	{
		public readonly List<(int[] State, Drawable Drawable)> States = new List<(int[], Drawable)>();
		public void AddState(int[] stateSet, Drawable drawable) => States.Add((stateSet, drawable));
		public override bool IsStateful => true;
	}
	public class InsetDrawable : Drawable { public InsetDrawable(Drawable drawable, int inset) { Drawable = drawable; } public InsetDrawable(Drawable drawable, int l, int t, int r, int b) { Drawable = drawable; } public Drawable Drawable { get; } }
	public class ShapeDrawable : Drawable { public ShapeDrawable() { } public Paint Paint { get; } = new Paint(); }
	public class AnimationDrawable : Drawable { public bool IsRunning { get; private set; } public void Start() => IsRunning = true; public void Stop() => IsRunning = false; public bool OneShot { get; set; } }
	public class TransitionDrawable : LayerDrawable { public TransitionDrawable(Drawable[] layers) : base(layers) { } public void StartTransition(int ms) { } public void ReverseTransition(int ms) { } public bool CrossFadeEnabled { get; set; } }
	public class RippleDrawable : LayerDrawable { public RippleDrawable(ColorStateList color, Drawable content, Drawable mask) : base(content == null ? new Drawable[0] : new[] { content }) { } }
	public class Icon : Java.Lang.Object
	{
		public static Icon CreateWithBitmap(Bitmap bits) => new Icon { Bitmap = bits };
		public static Icon CreateWithResource(Android.Content.Context context, int resId) => new Icon { ResId = resId };
		public Bitmap Bitmap { get; private set; }
		public int ResId { get; private set; }
	}
}

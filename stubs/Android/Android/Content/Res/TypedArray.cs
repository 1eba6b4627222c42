// Stand-in for android.content.res.TypedArray and Context/Theme.ObtainStyledAttributes: the values of the asked
// attributes, read from the view's XML attributes (by attribute name) or, for a theme, from the app's values.
using System.Globalization;
using System.Linq;
using Android.Util;

namespace Android.Content.Res
{
	public class TypedArray : Java.Lang.Object
	{
		readonly Resources resources;
		readonly string[] values;

		internal TypedArray(Resources resources, string[] values) { this.resources = resources; this.values = values; }

		/// <summary>The attributes' values: from the attribute set where given, else from a same-named colour/dimen/bool/integer value.</summary>
		internal static TypedArray Obtain(Resources r, IAttributeSet set, int[] attrs)
			=> new TypedArray(r, (attrs ?? new int[0]).Select(id =>
			{
				var name = r.TryLookup(id)?.name;
				if (name == null) return null;
				if (set != null)
					for (int i = 0; i < set.AttributeCount; i++)
						if (set.GetAttributeName(i).Split(':').Last() == name)
							return set.GetAttributeValue(i);
				return r.ValueReference(name);
			}).ToArray());

		public int Length() => values.Length;
		public int IndexCount => values.Count(v => v != null);
		public bool HasValue(int index) => index < values.Length && values[index] != null;
		string Text(int index) => HasValue(index) ? resources.ResolveText(values[index]) : null;

		public string GetString(int index) => Text(index);
		public bool GetBoolean(int index, bool defValue) => Text(index) is string s ? s == "true" : defValue;
		public int GetInt(int index, int defValue) => int.TryParse(Text(index), NumberStyles.Integer, CultureInfo.InvariantCulture, out var v) ? v : defValue;
		public int GetInteger(int index, int defValue) => GetInt(index, defValue);
		public float GetFloat(int index, float defValue) => float.TryParse(Text(index), NumberStyles.Float, CultureInfo.InvariantCulture, out var v) ? v : defValue;
		public Android.Graphics.Color GetColor(int index, int defValue) => new Android.Graphics.Color(Text(index) is string s && s.StartsWith("#") ? Resources.ParseColor(s) : defValue);
		public float GetDimension(int index, float defValue) => Text(index) is string s ? resources.ParseDimension(s) : defValue;
		/// <summary>
		/// This rounds but has no minimum of 1. In Android, a positive value below half a pixel
		/// still gives 1.
		/// </summary>
		public int GetDimensionPixelSize(int index, int defValue) => Text(index) is string s ? (int)(resources.ParseDimension(s) + 0.5f) : defValue;
		public int GetDimensionPixelOffset(int index, int defValue) => Text(index) is string s ? (int)resources.ParseDimension(s) : defValue;
		public int GetLayoutDimension(int index, int defValue) => Text(index) switch { "match_parent" or "fill_parent" => -1, "wrap_content" => -2, string s => (int)resources.ParseDimension(s), _ => defValue };
		public int GetResourceId(int index, int defValue) => HasValue(index) && values[index].StartsWith("@") ? resources.GetIdentifier(values[index].Substring(1).Replace("+", ""), null, null) : defValue;
		public Java.Lang.ICharSequence GetText(int index) => Text(index) is string s ? new Java.Lang.String(s) : null;
		public string GetNonResourceString(int index) => HasValue(index) ? values[index] : null;
		/// <summary>
		/// Does nothing: reading after Recycle still works here, unlike Android, which throws.
		/// </summary>
		public void Recycle() { }
	}

	public partial class Resources
	{
		public TypedArray ObtainAttributes(IAttributeSet set, int[] attrs) => TypedArray.Obtain(this, set, attrs);

		public Android.Graphics.Color GetColor(int id) => new Android.Graphics.Color(GetColorValue(id));
		/// <summary>
		/// The theme argument is ignored.
		/// </summary>
		public Android.Graphics.Color GetColor(int id, Theme theme) => GetColor(id);

		public partial class Theme
		{
			public TypedArray ObtainStyledAttributes(int[] attrs) => TypedArray.Obtain(Android.App.Application.Context.Resources, null, attrs);
			/// <summary>
			/// resid is ignored, while Android reads the values from that style.
			/// </summary>
			public TypedArray ObtainStyledAttributes(int resid, int[] attrs) => ObtainStyledAttributes(attrs);
			/// <summary>
			/// defStyleAttr and defStyleRes are ignored, so no value ever comes from a style or the
			/// theme. Android falls back to both.
			/// </summary>
			public TypedArray ObtainStyledAttributes(IAttributeSet set, int[] attrs, int defStyleAttr, int defStyleRes) => TypedArray.Obtain(Android.App.Application.Context.Resources, set, attrs);
		}
	}

}

namespace Android.Content
{
	public abstract partial class Context
	{
		public Res.TypedArray ObtainStyledAttributes(int[] attrs) => Res.TypedArray.Obtain(Resources, null, attrs);
		public Res.TypedArray ObtainStyledAttributes(int resid, int[] attrs) => ObtainStyledAttributes(attrs);
		public Res.TypedArray ObtainStyledAttributes(Android.Util.IAttributeSet set, int[] attrs) => Res.TypedArray.Obtain(Resources, set, attrs);
		public Res.TypedArray ObtainStyledAttributes(Android.Util.IAttributeSet set, int[] attrs, int defStyleAttr, int defStyleRes) => Res.TypedArray.Obtain(Resources, set, attrs);
	}
}

// Stands in for Calcium's density-independent pixel helper, reading the display metrics of the
// Android stand-in's application context.
using Android.Util;

namespace Calcium.UI
{
	public static class DipsPixelTranslator
	{
		/// <summary>The number of physical pixels that the given dips cover on this display.</summary>
		public static int TranslateDipsToPixels(this float dips)
			=> (int)System.Math.Round(TypedValue.ApplyDimension(ComplexUnitType.Dip, dips,
				Android.App.Application.Context.Resources.DisplayMetrics));
	}
}

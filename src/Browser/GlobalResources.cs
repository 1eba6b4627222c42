using Android.Graphics;
using Calcium.UI.Elements;

namespace Lanrabex.Browser
{
	/// <summary>
	/// App-wide resources: the icon fonts, by their asset paths and as typefaces.
	/// </summary>
	public class GlobalResources
	{
		public FontResources Fonts { get; } = new FontResources();

		public class FontResources
		{
			Typeface materialIcons;

			public Typeface MaterialIcons => materialIcons ??= (Typeface)new FontPathToTypefaceConverter().Convert(FontsInternal.MaterialIconsName);
		}

		public static class FontsInternal
		{
			public const string MaterialIconsName = "Fonts/MaterialIcons-Regular.ttf";
			public const string Set01Name = "Fonts/Set01.ttf";
		}
	}
}

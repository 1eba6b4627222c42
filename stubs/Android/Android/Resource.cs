// Stand-in for Android.Resource: the framework's own resource ids that the app refers to.
namespace Android
{
	/// <summary>
	/// Holds framework resource ids as fixed integer constants, grouped by kind: attributes,
	/// colours, ids, interpolators, layouts, styles and drawables.
	/// </summary>
	public sealed class Resource
	{
		public sealed class Attribute
		{
			public const int StateEnabled = 16842910, StatePressed = 16842919, StateFocused = 16842908, StateSelected = 16842913,
				StateChecked = 16842912, ColorAccent = 16843829, ColorPrimary = 16843827, ActionBarSize = 16843499,
				SelectableItemBackground = 16843534, TextColorPrimary = 16842806;
		}

		public sealed class Color
		{
			public const int Transparent = 17170445, White = 17170443, Black = 17170444;
		}

		public sealed class Id
		{
			public const int Content = 16908290, Text1 = 16908308, Text2 = 16908309, Paste = 16908322, Copy = 16908321, Home = 16908332, Message = 16908299, Title = 16908310;
		}

		public sealed class Interpolator
		{
			public const int DecelerateQuint = 17563653, AccelerateDecelerate = 17432580, Linear = 17432587;
		}

		public sealed class Layout
		{
			public const int SelectDialogItem = 17367057, SimpleListItem1 = 17367043, SimpleSpinnerItem = 17367048, SimpleSpinnerDropDownItem = 17367049;
		}

		public sealed class Style
		{
			public const int ThemeDeviceDefault = 16974120, ThemeDeviceDefaultLight = 16974123;
		}

		public sealed class Drawable
		{
			public const int IcDialogAlert = 17301543, IcMenuShare = 17301586;
		}
	}
}

using Calcium.DialogModel;
using Lanrabex.Browser.Theming;

namespace Lanrabex.Browser
{
	/// <summary>
	/// The app's dialog service: its dialogs take the light or dark dialog style that suits the
	/// app theme.
	/// </summary>
	public class DialogServiceEx : DialogService
	{
		public DialogServiceEx(int lightThemeResource, int darkThemeResource, Theme theme)
		{
			LightThemeResource = lightThemeResource;
			DarkThemeResource = darkThemeResource;
			Theme = theme;
		}

		public int LightThemeResource { get; }
		public int DarkThemeResource { get; }
		public Theme Theme { get; }

		/// <summary>Dialogs take the dark style in a dark app theme, the light style otherwise.</summary>
		protected override int DialogThemeResource => Theme.ThemeType == ThemeType.Dark ? DarkThemeResource : LightThemeResource;
	}
}

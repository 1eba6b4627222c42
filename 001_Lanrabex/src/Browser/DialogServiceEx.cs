using Calcium.DialogModel;
using Lanrabex.Browser.Theming;

namespace Lanrabex.Browser
{
	/// <summary>
	/// The app's dialog service; it knows the dialog styles for light and dark themes and the
	/// app theme they are chosen by.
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
	}
}

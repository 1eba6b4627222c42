using System.Reflection;
using Calcium.Services;

namespace Lanrabex.Browser
{
	/// <summary>
	/// Registers the tags the app's texts use: ${a:...} for app values and ${l:Key} for the
	/// localized string of each AppResources key.
	/// </summary>
	public class StringParserConfiguration
	{
		public void Apply(IStringParserService stringParserService)
		{
			stringParserService.RegisterConverter("a:AppName", () => AppResources.AppName);
			stringParserService.RegisterConverter("a:ExternalStorageDirectory", () => Android.OS.Environment.ExternalStorageDirectory.AbsolutePath);

			foreach (var property in typeof(AppResources).GetProperties(BindingFlags.Public | BindingFlags.Static))
			{
				if (property.PropertyType == typeof(string) && property.GetIndexParameters().Length == 0)
				{
					var getter = property.GetMethod;
					stringParserService.RegisterConverter("l:" + property.Name, () => (string)getter.Invoke(null, null));
				}
			}
		}
	}
}

using Calcium.Messaging;
using Lanrabex.Browser.Theming;

namespace Lanrabex.Browser
{
	/// <summary>
	/// Published when a property of the theme changes. The payload is the property's name.
	/// </summary>
	public class ThemePropertyChangedMessage : MessageBase<string>
	{
		public Theme Theme { get; private set; }

		public ThemePropertyChangedMessage(object sender, string propertyName, Theme theme) : base(sender, propertyName)
		{
			Theme = theme;
		}
	}
}

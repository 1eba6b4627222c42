// Stands in for the XAML types Calcium carries over to Android: value converters and input scopes.
using System;
using System.Globalization;

namespace Calcium.MissingTypes.System.Windows.Data
{
	/// <summary>Converts a bound value for display, and back.</summary>
	public interface IValueConverter
	{
		object Convert(object value, Type targetType, object parameter, CultureInfo culture);
		object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture);
	}
}

namespace Calcium.MissingTypes.System.Windows.Input
{
	/// <summary>The kind of text an input field takes, which picks the keyboard.</summary>
	public enum InputScopeNameValue
	{
		Default, Url, EmailSmtpAddress, Number, TelephoneNumber, Password, Search, Text
	}
}

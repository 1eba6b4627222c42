/*
 * Yields true when the value's string form contains a non-whitespace character, and false for null
 * or blank text. For example, 0 becomes "0" and gives true. Conversion back is not supported.
 */
using System;
using System.Globalization;
using Calcium.MissingTypes.System.Windows.Data;

namespace Lanrabex.Browser.Windows
{
    public class NullOrWhiteSpaceToBooleanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value != null && !String.IsNullOrWhiteSpace(value.ToString());
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}

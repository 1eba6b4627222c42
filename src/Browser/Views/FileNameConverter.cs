/*
 * Shows only the last segment of a backslash-separated path.
 */
namespace Lanrabex.Browser.Views;

using Calcium.MissingTypes.System.Windows.Data;

[System.Reflection.Obfuscation(Exclude = true, Feature="renaming")]
public class FileNameConverter : IValueConverter
{
    public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        if (value == null)
        {
            return null;
        }

        var s = value.ToString();
        var idx = s.LastIndexOf("\\", System.StringComparison.Ordinal);

        // For example, "C:\a\b.txt" gives "b.txt". With no backslash (index -1), with a backslash
        // only at index 0, or with a trailing one, the original object is returned unchanged.
        if (idx < 1 || s.EndsWith("\\"))
        {
            return value;
        }
        
        return s.Substring(idx + 1);
    }

    public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        throw new System.NotSupportedException();
    }
}

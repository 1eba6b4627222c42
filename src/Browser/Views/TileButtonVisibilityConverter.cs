/*
 * Both conversion directions throw NotSupportedException; apart from that, the type holds only a
 * settable ButtonKey string.
 */
namespace Lanrabex.Browser.Views;

using Calcium.MissingTypes.System.Windows.Data;

[System.Reflection.Obfuscation(Exclude = true, Feature="renaming")]
public class TileButtonVisibilityConverter : IValueConverter
{
    public string ButtonKey
    {
        get; set;
    }

    public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        throw new System.NotSupportedException();
    }

    public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        throw new System.NotSupportedException();
    }
}

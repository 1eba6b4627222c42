/*
 * Maps a bool to an opacity: false gives 0.5, while true or null give 1. Any other non-null value
 * throws at the bool cast, and ConvertBack is unsupported.
 */
namespace Lanrabex.Browser.Views;

using Calcium.MissingTypes.System.Windows.Data;

[System.Reflection.Obfuscation(Exclude = true, Feature="renaming")]
public class InstalledTileOpacityConverter : IValueConverter
{
    public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        if (value != null && !((bool)value))
        {
            return 0.5;
        }

        return 1;
    }

    public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        throw new System.NotSupportedException();
    }
}

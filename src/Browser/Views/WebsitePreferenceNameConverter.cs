/*
 * Converts a WebsitePreference value to its localized display name for one-way bindings;
 * converting back is not supported.
 */
using System;
using System.Globalization;
using Calcium.MissingTypes.System.Windows.Data;

namespace Lanrabex.Browser.Views
{
    [System.Reflection.Obfuscation(Exclude = true, Feature = "renaming")]
    public class WebsitePreferenceNameConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null value converts to null instead of failing the enum cast.
            if (value == null)
            {
                return null;
            }

            switch ((WebsitePreference)value)
            {
                case WebsitePreference.Mobile:
                {
                    return AppResources.Options_WebsitePreference_Mobile;
                }

                case WebsitePreference.Desktop:
                {
                    return AppResources.Options_WebsitePreference_Desktop;
                }

                // Values other than Mobile and Desktop, such as an undefined numeric value cast to
                // the enum, throw.
                default:
                {
                    throw new ArgumentOutOfRangeException("Unknown WebsitePreference value: " + value);
                }
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Bindings that use this converter can only flow from source to target.
            throw new NotSupportedException();
        }
    }
}

/*
 * Maps a page URL to the favicon lookup address of Google's s2 service for that page's host, or to
 * null when the value is null or not an absolute URI.
 */
namespace Lanrabex.Browser.Views
{
    using Calcium.MissingTypes.System.Windows.Data;
    using System;
    using System.Globalization;

    public class UrlToFaviconUrlConverter : Calcium.MissingTypes.System.Windows.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                return null;
            }

            // Mobilizer wrapping is removed first, so the lookup uses the page's own host.
            var stringUrl = BrowserModel.GoogleMobilizer.TransformMobilizerUrlToStandarUrl(value.ToString());
            var isUrl = Uri.TryCreate(stringUrl, UriKind.Absolute, out var url);
            if (!isUrl)
            {
                return null;
            }

            // Only the host is passed on, so every page of a site shares one favicon address.
            return $"http://www.google.com/s2/favicons?domain={url.Host}";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}

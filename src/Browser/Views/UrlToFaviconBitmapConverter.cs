/*
 * Asynchronously turns a bound URL into the favicon image returned by IFaviconService. A null
 * value, or any exception from the lookup, gives null, and failures are only logged at debug
 * level.
 */
namespace Lanrabex.Browser.Views
{
    using System;
    using System.Globalization;
    using System.Diagnostics;
    using System.Threading.Tasks;
    using Calcium;
    using Calcium.Logging;
    using Lanrabex.Browser.Services;
    using Calcium.UI.Data;

    public class UrlToFaviconBitmapConverter : IAsyncValueConverter
    {
        /// <summary>
        /// Both services are resolved when the converter is constructed, so they must be registered
        /// with Dependency before any instance is created.
        /// </summary>
        private readonly IFaviconService faviconService = Dependency.Resolve<IFaviconService>();

        private readonly ILog log = Dependency.Resolve<ILog>();

        public async Task<object> ConvertAsync(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                return null;
            }

            // The value's text goes to the service without any check.
            var url = value.ToString();

            try
            {
                var image = await this.faviconService.GetFaviconAsync(url);
                return image;
            }
            catch (Exception ex)
            {
                this.log.Debug("UrlToFaviconBitmapConverter: Unable to retrieve favicon.", ex);
            }

            return null;
        }

        public Task<object> ConvertBackAsync(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}

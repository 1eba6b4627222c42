/*
 * Turns a byte count into download-size text from resource format strings: "unknown" for null, an
 * int zero, or anything that is not a boxed long, whole kilobytes below 1 MiB and fractional
 * megabytes from there up.
 */
using System;
using System.Globalization;
using Calcium.MissingTypes.System.Windows.Data;

namespace Lanrabex.UI.Xaml.Converters
{
  public class BytesToDownloadSizeConverter : IValueConverter
  {
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      return Convert(value);
    }

    public object Convert(object value)
    {
      // Equals(0) compares with a boxed int, so a boxed long zero does not match here; it falls
      // through and is formatted as 0 KB.
      if (value == null || value.Equals(0))
      {
        return Browser.AppResources.Downloads_DownloadSizeUnknown;
      }

      long lengthInBytes;
      try
      {
        // Unboxing needs exactly a boxed long; a boxed int such as 5000 throws and is shown as
        // unknown.
        lengthInBytes = (long)value;
      }
      catch (InvalidCastException)
      {
        return Browser.AppResources.Downloads_DownloadSizeUnknown;
      }

      // Example: 500,000 bytes gives 500000 / 1024 = 488.28, truncated to 488 KB; 1,500,000 bytes
      // is at least 1,048,576, so it gives 1.43 MB before the format is applied.
      if (lengthInBytes < (1024 * 1024))
      {
        //KB
        var kb = (long)(lengthInBytes / 1024d);
        return string.Format(Browser.AppResources.Downloads_SizeInKB_Format01, kb);
      }
      else
      {
        //MB
        var mb = (lengthInBytes / (1024 * 1024d));
        return string.Format(Browser.AppResources.Downloads_SizeInMB_Format011, mb);
      }
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
      throw new NotImplementedException();
    }
  }
}

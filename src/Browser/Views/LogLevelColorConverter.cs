/*
 * Maps a log level to a background drawable from a static table: two grays for Debug and Info,
 * with Info the lighter, then orange, brown and red for Warning, Error and Fatal.
 */
namespace Lanrabex.Browser.Views;

using System;
using System.Collections.Generic;
using Android.Graphics.Drawables;
using Calcium.Logging;
using Calcium.MissingTypes.System.Windows.Data;
using Android.Graphics;

[System.Reflection.Obfuscation(Exclude = true, Feature="renaming")]
public class LogLevelColorConverter : IValueConverter
{
    /// <summary>
    /// Each drawable is created once, and the same instance is returned to every caller.
    /// </summary>
    static Dictionary<LogLevel, ColorDrawable> colorDictionary = new Dictionary<LogLevel, ColorDrawable>
    {
        { LogLevel.Debug, new ColorDrawable(new Color(150,150,150)) },
        { LogLevel.Info, new ColorDrawable(new Color(200,200,200)) },
        { LogLevel.Warning, new ColorDrawable(Color.Orange) },
        { LogLevel.Error, new ColorDrawable(Color.Brown) },
        { LogLevel.Fatal, new ColorDrawable(Color.Red) },
    };

    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) 
    {
        // A level missing from the table throws KeyNotFoundException, and a null or non-LogLevel
        // value fails at the cast.
        var logLevel = (LogLevel)value;
        return colorDictionary[logLevel];
    }

    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}

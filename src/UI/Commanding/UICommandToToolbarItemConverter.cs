/*
 * Wraps a bound IUICommand in a new ApplicationBarToolbarItem for one-way binding. A null value or
 * any value that is not an IUICommand converts to null, and ConvertBack always throws
 * NotImplementedException.
 */
using System;
using System.Globalization;
using Calcium.MissingTypes.System.Windows.Data;
using Calcium.UIModel.Input;
using Lanrabex.UI.Controls;

namespace Lanrabex.UI.Commanding
{
    public class UICommandToToolbarItemConverter
        : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var command = value as IUICommand;
            if (command == null)
                return null;

            return new ApplicationBarToolbarItem(command);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}

/*
 * Turns a bound command into an Android view visibility. A null or non-command value, or a command
 * that can execute with the binding parameter, shows the view; any other command hides it.
 * ConvertBack throws, so only one-way bindings work.
 */
using System;
using System.Globalization;
using System.Windows.Input;
using Android.Views;
using Calcium.MissingTypes.System.Windows.Data;

namespace Lanrabex.Browser
{
    public class CommandVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            ICommand command = value as ICommand;

            // Invisible rather than Gone, so a hidden view still keeps its layout space.
            ViewStates visibility = 
                command == null || command.CanExecute(parameter)
                ? ViewStates.Visible 
                : ViewStates.Invisible;

            return visibility;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}

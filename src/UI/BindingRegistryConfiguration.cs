using Android.Widget;
using Calcium.UI.Data;

namespace Lanrabex.UI
{
    /// <summary>
    /// Teaches the binding system, before any layout is bound, how the widgets that layouts bind
    /// two-way report a new value: text as it is typed, a checked state, a seek bar position.
    /// </summary>
    static class BindingRegistryConfiguration
    {
        public static void Run()
        {
            XmlBindingApplicator.SetViewBinder(typeof(EditText), "Text", new ViewEventBinder<EditText, Android.Text.AfterTextChangedEventArgs, string>(
                addEventHandler: (view, h) => view.AfterTextChanged += h,
                removeEventHandler: (view, h) => view.AfterTextChanged -= h,
                extractValueFromEventArg: (view, args) => view.Text));

            XmlBindingApplicator.SetViewBinder(typeof(CompoundButton), "Checked", new ViewEventBinder<CompoundButton, CompoundButton.CheckedChangeEventArgs, bool>(
                addEventHandler: (view, h) => view.CheckedChange += h,
                removeEventHandler: (view, h) => view.CheckedChange -= h,
                extractValueFromEventArg: (view, args) => args.IsChecked));

            XmlBindingApplicator.SetViewBinder(typeof(SeekBar), "Progress", new ViewEventBinder<SeekBar, SeekBar.ProgressChangedEventArgs, int>(
                addEventHandler: (view, h) => view.ProgressChanged += h,
                removeEventHandler: (view, h) => view.ProgressChanged -= h,
                extractValueFromEventArg: (view, args) => args.Progress));
        }
    }
}

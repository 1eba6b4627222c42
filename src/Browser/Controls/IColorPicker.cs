namespace Lanrabex.Browser.Controls{public interface IColorPicker{ColorPickerViewModel ViewModel{get; set;}event System.EventHandler<ColorPickerClosedEventArgs> Closed; void Show();}}

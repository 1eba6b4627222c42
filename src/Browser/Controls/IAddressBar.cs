namespace Lanrabex.Browser.Controls{public interface IAddressBar{void FocusTextBox(); void SelectAllText();}}

namespace Lanrabex.Browser.ApplicationModel{public interface IPivotItem{void HandleLoaded(); void HandleLoading(); void HandleUnloading(); void HandleUnloaded();}}

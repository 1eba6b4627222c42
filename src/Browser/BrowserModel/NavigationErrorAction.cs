namespace Lanrabex.Browser.BrowserModel{[System.Serializable] public enum NavigationErrorAction{RedirectToErrorPage, PreventNavigation,}}

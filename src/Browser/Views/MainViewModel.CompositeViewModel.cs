/*
 * Declares OpenUrlKey, a public string constant of this view model.
 */
namespace Lanrabex.Browser.Views
{
    partial class MainViewModel
    {
        #region Constants
        public const string OpenUrlKey = "OpenUrl";
        #endregion
    }
}

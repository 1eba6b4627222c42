/*
 * Internal contract for a view model told a new tab position, with separate handlers for the
 * current tab and a tab change.
 */
namespace Lanrabex.Browser.Views
{
    internal interface ITabsViewModel
    {
        void HandleCurrentTabChanged(int newPostion);

        void HandleTabChanged(int newPostion);
    }
}

/*
 * Exposes the behaviors object; only this class can replace it.
 */
namespace Lanrabex.Browser.Views
{
    partial class MainViewModel
    {
		public MainViewModelBehaviors Behaviors { private set; get; }
    }
}

/*
 * A tab fragment holding a settable ITabViewModel.
 */
namespace Lanrabex.Browser.Views
{
	public interface ITabFragment
	{
		ITabViewModel ViewModel { get; set; }
	}
}

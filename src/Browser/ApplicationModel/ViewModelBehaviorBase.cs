using System.Threading.Tasks;

namespace Lanrabex.Browser.ApplicationModel
{
	/// <summary>
	/// A piece of a view model's behaviour, started once and refreshed when the view model's
	/// state changes.
	/// </summary>
	public abstract class ViewModelBehaviorBase
	{
		internal abstract Task InitializeAsync();

		internal abstract Task RefreshAsync();
	}
}

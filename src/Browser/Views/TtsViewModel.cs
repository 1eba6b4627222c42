using Calcium.ComponentModel;

namespace Lanrabex.Browser.Views
{
	/// <summary>
	/// The state the read-aloud controls of the main view bind to.
	/// </summary>
	public class TtsViewModel : ObservableBase
	{
	}
}

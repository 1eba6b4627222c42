namespace Lanrabex.Browser.Views
{
	/// <summary>
	/// The evaluation-version reminder the nag screen controller shows, bound to a NagScreenViewModel.
	/// </summary>
	public interface INagScreenView : IBindableView
	{
	}
}

namespace Lanrabex.Browser.Views
{
	partial class MainViewModel
	{
	}
}

/*
 * Help page view model whose title is read lazily from resources.
 */
namespace Lanrabex.Browser.Views
{
    public class HelpViewModel : CustomViewModel
    {
        public HelpViewModel()
            : base(() => AppResources.Help_Title)
        {
        }
    }
}

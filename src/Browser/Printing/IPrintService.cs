/*
 * Prints the page held by a given BrowserViewModel.
 */
using Lanrabex.Browser.BrowserModel;

namespace Lanrabex.Browser.Printing
{
	interface IPrintService
    {
        void PrintPage(BrowserViewModel viewModel);
    }
}

/*
 * Maps a browser view model to its view. It finds the model's index in the tab list and takes the
 * pager child at that index, so the two orders must match.
 */
using System;
using Calcium;
using Lanrabex.Browser.BrowserModel;
using Lanrabex.Browser.Views;

namespace Lanrabex.Browser
{
    partial class MainActivity : IBrowserViewResolver
    {
        object IBrowserViewResolver.FindView(BrowserViewModel viewModel)
        {
            AssertArg.IsNotNull(viewModel, "viewModel");

            var index = ViewModel.BrowserViewModels.IndexOf(viewModel);
            if (index < 0)
                throw new Exception("browserViewModel not found.");

            var view = (BrowserView)this.viewPager.GetChildAt(index);

            return view;
        }
    }
}

using Calcium;
using Calcium.Services;
using Lanrabex.Browser.API.Packages;
using Lanrabex.Browser.Concurrency;

namespace Lanrabex.Browser.BrowserModel
{
    public partial class BrowserViewModel
    {
    }
}

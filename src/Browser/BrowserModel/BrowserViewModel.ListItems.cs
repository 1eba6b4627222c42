using Calcium;
using Calcium.Services;

namespace Lanrabex.Browser.BrowserModel
{
    public partial class BrowserViewModel
    {
    }
}

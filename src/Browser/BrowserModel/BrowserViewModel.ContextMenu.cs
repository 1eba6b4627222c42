using Calcium;
using Android.App;
using Android.Content;
using Android.Net;
using Android.Widget;
using Calcium.Services;
using Calcium.DialogModel;
using Lanrabex.Browser.MenuModel;
using Lanrabex.Browser.Services;

namespace Lanrabex.Browser.BrowserModel
{
    public partial class BrowserViewModel
    {
    }
}

using Lanrabex.Browser.BrowserModel;
using Calcium;
using Calcium.Concurrency;
using Calcium.PCL;
using Calcium.Text;
using Calcium.Expressions;
using Calcium.ViewModel;
using Calcium.ViewModel.Input;
using Calcium.Messaging;
using Calcium.Messaging.Resource;
using Calcium.Services;
using Android.Webkit;
using Android.Content;
using Android.Graphics;
using Android.OS;

namespace Lanrabex.Browser.BrowserModel
{
}

using Lanrabex.Browser.BrowserModel;
using Calcium;
using Calcium.Concurrency;
using Calcium.Messaging;
using Calcium.Services;
using Android.Webkit;
using Android.Content;
using Android.Graphics;
using Android.OS;

namespace Lanrabex.Browser.BrowserModel
{
}

/*
 * Classifies a URL string by its scheme prefix, so callers can tell web page requests apart from
 * every other kind of request.
 */
using Android.Graphics;
using Lanrabex.Browser.ApplicationModel;
using Lanrabex.Browser.Services;
using Calcium.Networking;
using System;
using Android.Webkit;
using Android.Runtime;
using Calcium;
using Calcium.Logging;
using Android.Provider;
using Calcium.IO;
using Android;
using Android.Content.PM;

namespace Lanrabex.Browser.BrowserModel
{
    internal class ClientUrlFilter
    {
        internal static RequestType ShouldHandleRequest(string url)
        {
            var urlLower = url.ToLowerInvariant();
            if (urlLower.StartsWith("https") || urlLower.StartsWith("http"))
            {
                return RequestType.Page;
            }
            return RequestType.Unknown;            
        }
    }
}

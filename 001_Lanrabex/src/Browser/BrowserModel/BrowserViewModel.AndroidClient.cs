using Android.Graphics;
using Lanrabex.Browser.ApplicationModel;
using Lanrabex.Browser.Clients;
using Lanrabex.Browser.Services;
using Calcium.Networking;
using System;
using Android.Webkit;
using Lanrabex.Browser.PlatformServices;
using Lanrabex.Browser.ApplicationModel.Adblock;
using Android.Runtime;
using Lanrabex.Browser.Content;
using Lanrabex.Browser.PlatformUtilities;
using Calcium;
using Lanrabex.MobileHtmlAgilityPackBridge;
using Lanrabex.Browser.Widgets;
using Lanrabex.MobileHtmlAgilityPack;
using Lanrabex.Browser.Extensions;
using Lanrabex.Browser.JsonRpc;
using Calcium.Expressions;
using Lanrabex.Browser.ApplicationModel.Context;
using Lanrabex.Browser.Extensions.Compilation;
using Lanrabex.Browser.Extensions.Plugin.ExtensionMessageParameters;
using Lanrabex.Browser.Extensions.Context;
using Lanrabex.Browser.ClientExtensionClient;
using Lanrabex.Browser.DomCache;
using Calcium.UndoModel.Service;
using Calcium.Content.Actions;
using Calcium.Logging;
using Android.Provider;
using Calcium.IO;
using Calcium.Platform.Capabilities;
using Android;
using Android.Content.PM;

namespace Lanrabex.Browser.BrowserModel
{
    internal class ClientUrlFilter
    {
        internal static RequestType ShouldHandleRequest(string url)
        {
            var urlLower = url.ToLowerInvariant();
            // Any "https" URL also starts with "http", so the first test is covered by the second;
            // anything else, such as file: or data: URLs, is reported as Unknown. Note the test is
            // a prefix only, so "httpfoo:" also counts as a page.
            if (urlLower.StartsWith("https") || urlLower.StartsWith("http"))
            {
                return RequestType.Page;
            }
            return RequestType.Unknown;            
        }
    }
}

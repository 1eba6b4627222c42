/*
 * Declares the per-instance state of the nested view-handler class: its owning view model, a
 * backing field for a synchronization context, flags for script injection and redirects, and the
 * URL currently loading.
 */
using System;
using Calcium;
using Calcium.Collections;
using Calcium.Networking;
using Calcium.ComponentModel;
using Calcium.IO;

using Calcium.UI.Data;
using Android.Webkit;
using Android.Graphics;
using Android.Views;
using Lanrabex.Browser.ApplicationModel;
using Lanrabex.Browser.Data;
using Android.Net.Http;
using Lanrabex.Browser.Services;
using Uri = System.Uri;
using Calcium.Concurrency;

namespace Lanrabex.Browser.BrowserModel
{
	partial class BrowserViewModel
	{
		internal partial class ViewHandlersInternal
		{
			private readonly BrowserViewModel vm;
			private ISynchronizationContext syncContext_UseProperty;
			private bool scriptsInjected;
			private bool redirect;
			private string currentLoadingUrl;
		}
	}
}

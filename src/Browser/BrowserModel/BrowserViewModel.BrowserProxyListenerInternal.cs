/*
 * Nests a small helper inside BrowserViewModel whose only state is the view model handed to its
 * constructor.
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
using Lanrabex.Browser.Services;
using Uri = System.Uri;

namespace Lanrabex.Browser.BrowserModel
{
	partial class BrowserViewModel
	{
		/// <summary>
		/// Holds the owning view model for proxy callbacks.
		/// </summary>
		internal class BrowserProxyListenerInternal
		{
			private BrowserViewModel vm;

			public BrowserProxyListenerInternal(BrowserViewModel browserViewModel)
			{
				// No null check is made, so a null view model is stored as given.
				this.vm = browserViewModel;
			}
		}
	}
}

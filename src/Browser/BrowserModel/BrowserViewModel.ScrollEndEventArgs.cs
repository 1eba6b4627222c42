/*
 * Declares an EventArgs type that carries no data, so a handler learns only that the event was
 * raised.
 */
using System;
using Calcium;
using Calcium.Collections;
using Calcium.Networking;
using Calcium.ComponentModel;
using Calcium.IO;

using Calcium.UI.Data;
using Android.Webkit;
using System.Web;
using Android.Graphics;
using Android.Views;
using Lanrabex.Browser.ApplicationModel;
using Lanrabex.Browser.Data;

namespace Lanrabex.Browser.BrowserModel
{
	partial class BrowserViewModel
	{
		public class ScrollEndEventArgs : EventArgs
		{

			public ScrollEndEventArgs()
			{
			}

		}
	}
}

/*
 * Exposes a Java object to page script in the WebView; the JavascriptInterface and Export
 * attributes make each method callable from JavaScript. The calls forward to the owning view
 * model. Notify and GetResult go to its script handlers, and GetResult returns the view model's
 * string straight back to the script. ProcessSource hands a page's URL and source to the browser
 * proxy. onReady reports readiness and logs any exception itself. A logger is resolved lazily on
 * first use, and a non-blank id is required at construction.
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
using Calcium.Logging;
using Java.Interop;
using Java.Lang;

namespace Lanrabex.Browser.BrowserModel
{
	partial class BrowserViewModel
	{
		public class JavaScriptInterfaceInternal : Java.Lang.Object
		{
			/// <summary>
			/// Backing field for Log; read it only through the property so the logger gets
			/// resolved.
			/// </summary>
			private ILog log_UseProperty;
			private readonly BrowserViewModel vm;
			private ILog Log
			{
				get => this.log_UseProperty ?? (this.log_UseProperty = Dependency.Resolve<ILog>());
			}

			public JavaScriptInterfaceInternal(BrowserViewModel vm, string id)
			{
				this.vm = vm;
				// A null or whitespace id is rejected here, so Id is always non-blank after
				// construction.
				this.Id = AssertArg.IsNotNullOrWhiteSpace(id, "id");
			}

			public string Id { get; private set; }

			[Android.Webkit.JavascriptInterface]
			[Java.Interop.Export]
			public void Test(string message)
			{
				return;
			}

			[Android.Webkit.JavascriptInterface]
			[Export]
			public void Notify(string message)
			{
				vm.HandleBrowserScriptNotification(message);
				return;
			}

			[Android.Webkit.JavascriptInterface]
			[Export]
			public string GetResult(string message)
			{
				return vm.ScriptGetResult(message);
			}

			[Android.Webkit.JavascriptInterface]
			[Export]
			public void ProcessSource(string url, string source)
			{
				// If the view model or its proxy is null, the source is dropped without notice.
				vm?.browserProxy?.ReceiveSource(url, source);
			}

			[Android.Webkit.JavascriptInterface]
			[Export]
			public void onReady(string message)
			{
				// An exception from NotifyOnReady is logged here instead of propagating back into
				// the JavaScript bridge. Notify and GetResult have no such guard.
				try
				{
					this.vm?.NotifyOnReady(message);
				}
				catch (System.Exception exc)
				{
					this.Log.Error("Error thrown handling browser script NotifyOnReady.", exc);
				}
			}

		}
	}
}

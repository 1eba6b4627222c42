/*
 * Exposes a second Java object to page script with a smaller set of calls: a no-op Test, onReady
 * (which forwards readiness to the view model) and ensureLoaded (which asks the view handlers to
 * inject the page script). onReady and ensureLoaded each catch and log their own exceptions, so a
 * failure does not return to the calling script. The logger is resolved on first use, and the id
 * must be non-blank.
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
		public class JavaScriptInterfacePublic : Java.Lang.Object
		{
			private ILog log_UseProperty;
			private readonly BrowserViewModel vm;
			private ILog Log
			{
				get => this.log_UseProperty ?? (this.log_UseProperty = Dependency.Resolve<ILog>());
			}
			public JavaScriptInterfacePublic(BrowserViewModel vm, string id)
			{
				this.vm = vm;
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
			public void onReady(string message)
			{
				try
				{
					this.vm?.NotifyOnReady(message);
				}
				catch (System.Exception exc)
				{
					this.Log.Error("Error thrown handling browser script NotifyOnReady.", exc);
				}
			}

			[Java.Interop.Export]
			[Android.Webkit.JavascriptInterface]
			public void ensureLoaded()
			{
				try
				{
					// vm is not null-checked here, unlike in onReady; a null view model raises an
					// exception that the catch below logs.
					this.vm.ViewHandlers.EnsureScriptInjected();
				}
				catch (System.Exception exc)
				{
					this.Log.Error("Error thrown calling ensureLoaded()", exc);
				}
			}
		}
	}
}

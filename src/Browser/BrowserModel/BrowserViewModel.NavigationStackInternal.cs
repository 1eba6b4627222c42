/*
 * Keeps the back and forward history as stacks of UrlPreferences built by the view model.
 * AddCurrentPageToBackStack pushes a page unless it repeats the top entry. The CanGoBack and
 * CanGoForward properties come from the navigation commands rather than from the stacks.
 * ClearNavigationStack empties both stacks and resets the view model's previous history item.
 */
using System;
using System.Collections.Generic;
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
using Uri = System.Uri;

namespace Lanrabex.Browser.BrowserModel
{
	partial class BrowserViewModel
	{
		internal class NavigationStackInternal
		{
			private readonly BrowserViewModel vm;

			internal readonly Stack<UrlPreferences> BackStack = new Stack<UrlPreferences>();
			internal readonly Stack<UrlPreferences> ForwardStack = new Stack<UrlPreferences>();

			internal NavigationStackInternal(BrowserViewModel vm)
			{
				this.vm = vm;
			}

			internal void AddCurrentPageToBackStack(string url)
			{
				if (url == null)
				{
					return;
				}
				// Only the top entry is compared, so consecutive duplicates collapse: adding "a",
				// "a", "b" leaves b over a. A page added again after other pages is pushed again.
				UrlPreferences latest = this.BackStack.Count > 0 ? this.BackStack.Peek() : null;
				// string.Equals is ordinal and case-sensitive, so URLs differing only in case
				// count as different pages.
				if (latest == null || !url.Equals(latest.Url))
				{
					UrlPreferences preferences = vm.CreatePreferencesForPage(url);
					BackStack.Push(preferences);
				}
			}

			/// <summary>
			/// These reflect the commands' CanExecute and not the stack counts; the two can differ.
			/// </summary>
			public bool WebBrowserCanGoBack => this.vm.Commands.NavigateBackCommand.CanExecute(null);
			public bool WebBrowserCanGoForward => this.vm.Commands.NavigateForwardCommand.CanExecute(null);

			public void ClearNavigationStack()
			{
				this.ForwardStack.Clear();
				this.BackStack.Clear();
				// previousHistoryItem is reset together with the stacks so no stale entry outlives
				// a cleared history.
				vm.previousHistoryItem = null;
			}
		}
	}
}

/*
 * Runs a set of view-model behaviors for a browser view model: the constructor resolves the shared
 * messenger and, for each behavior held in its list, subscribes it to messages and then starts its
 * initialization. A failure in one behavior is logged against the owning view model's log, and the
 * loop moves on to the next.
 */
using Android.Webkit;
using Calcium;
using Calcium.Concurrency;
using Calcium.ComponentModel;
using Calcium.IO;
using Calcium.Logging;
using Calcium.Messaging;
using Calcium.Networking;
using Calcium.Services;
using Calcium.UI.Data;
using Calcium.UIModel.Input;
using Lanrabex.Browser.ApplicationModel;
using Lanrabex.Browser.Data;
using Lanrabex.Browser.UI;
using Lanrabex.Browser.Views;
using Lanrabex.UI.Xaml;
using System;
using System.Collections.Generic;

namespace Lanrabex.Browser.BrowserModel
{
	partial class BrowserViewModel
	{
		public class BrowwserViewModelBehaviors
		{
			private readonly List<ViewModelBehaviorBase> behaviors = new List<ViewModelBehaviorBase>();

			internal BrowwserViewModelBehaviors(BrowserViewModel viewModel)
			{
				IMessenger messenger = Dependency.Resolve<IMessenger>();
				// Counts behaviors from 1 so the log message names the failing behavior's position
				// in the list.
				int i = 0;
				foreach (ViewModelBehaviorBase behavior in behaviors)
				{
					i++;
					try
					{
						messenger.Subscribe(behavior);
						behavior.InitializeAsync();
					}
					catch (Exception exc)
					{
						// Catching per behavior means one failing subscription or initialization
						// leaves the remaining behaviors to be set up.
						viewModel.Log.Error("Error initializing BrowwserViewModelBehaviors behavior number " + i, exc);
					}
				}
			}
		}
	}
}

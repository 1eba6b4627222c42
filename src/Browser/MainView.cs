/*
 * Messages and bindings for the main browser view: full-screen and app bar requests, a view state
 * notice, an observable holder for the current address, and two value converters. The visibility
 * converter looks up the main view model in the dependency container on every call rather than
 * keeping a reference to it.
 */
using System;
using Calcium;
using Calcium.ComponentModel;
using Calcium.Messaging;
using Lanrabex.Browser.ApplicationModel;
using Lanrabex.UI.Controls;
using Calcium.MissingTypes.System.Windows.Data;
using Lanrabex.Browser.BrowserModel;

namespace Lanrabex.Browser
{
    class MainViewFullScreenMessage
	{
		public bool Fullscreen { get; private set; }
		public MainViewFullScreenMessage(bool fullscreen)
		{
			Fullscreen = fullscreen;
		}
	}

	class FullScreenRequest : CancellableMessageBase
	{
		/// <summary>
		/// The screen mode is passed to the non-generic cancellable base as a boxed payload, and is
		/// also kept in typed form in Mode.
		/// </summary>
		public FullScreenRequest(object sender, ScreenMode screenMode)
			: base(sender, screenMode)
		{
			Mode = screenMode;
		}

		[System.Reflection.ObfuscationAttribute(Exclude = true, Feature = "renaming")]
		internal enum ScreenMode
		{
			FullScreen,
			PartialScreen
		}

		public ScreenMode Mode { get; private set; }
	}

	[System.Reflection.ObfuscationAttribute(Exclude = true, Feature = "renaming")]
	class AppBarModeRequest : CancellableMessageBase<ApplicationBarMode>
	{
		public AppBarModeRequest(object sender, ApplicationBarMode mode)
			: base(sender, mode)
		{
			Mode = mode;
		}

		public ApplicationBarMode Mode { get; private set; }
	}




	public class BrowserInfo : ObservableBase
	{
		private Uri uri;

		public BrowserInfo() : base(true)
		{
		}
		public Uri Uri
		{
			get
			{
				return uri;
			}
			set
			{
				// Set is the ObservableBase helper, so storing a new address also notifies
				// listeners that Uri changed.
				Set(ref uri, value);
			}
		}
	}

	public class BrowserViewStateChangedMessage
	{
		public BrowserViewStateChangedMessage(BrowserViewModel browserViewModel)
		{
			BrowserViewModel = AssertArg.IsNotNull (browserViewModel, nameof(browserViewModel));
		}
		public BrowserViewModel BrowserViewModel { get; private set; }
	}

	[System.Reflection.ObfuscationAttribute(Exclude = true, Feature = "renaming")]
	class ClearFocusRequest
	{
	
	}

	[System.Reflection.ObfuscationAttribute(Exclude = true, Feature = "renaming")]
	public class FullScreenProgressVisibilityConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			// A null result here forces Visible below, so a missing view model still yields a
			// visible indicator.
			IMainViewModel mainViewModel = Dependency.Resolve<IMainViewModel>();

			// If we are loading, or the main view is null.
			if ((bool)value || mainViewModel == null)
			{
				return ViewVisibility.Visible;
			}
			else
			{
				// Reached only when not loading and a view model was found: the result is Hidden
				// in full screen and Collapsed otherwise.
				return mainViewModel.FullScreen ? ViewVisibility.Hidden : ViewVisibility.Collapsed;
			}
		}

		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}

	[System.Reflection.ObfuscationAttribute(Exclude = true, Feature = "renaming")]
	public class InvertBooleanConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			// A null input stays null, and any other value must be a bool and comes back negated.
			// ConvertBack does the same, so true maps to false in both directions.
			return (value == null) ? null : (object)!(bool)value;
		}

		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			
			return (value == null) ? null : (object)!(bool)value;
		}
	}



}

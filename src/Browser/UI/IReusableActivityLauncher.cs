/*
 * Launches a reusable activity from a layout id and a data context type, or an options list from a
 * data context type alone.
 */
using System;
using System.ComponentModel.Design;
using Calcium.InversionOfControl;
using Calcium.IO;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Lanrabex.Browser.Views.Options;

namespace Lanrabex.Browser.UI
{

	interface IReusableActivityLauncher {
        void LaunchActivity(int layoutId, Type dataContextType);
		void LaunchOptionsList(Type dataContextType);
	}
}

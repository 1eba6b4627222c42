using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Views;
using Android.Widget;
using AndroidHost;
using Calcium;
using Calcium.Services;
using Lanrabex.Browser;
using Lanrabex.Browser.Enterprise;
using Xunit;

namespace Lanrabex.Tests
{
	/// <summary>
	/// Enterprise configuration through the started app: applied from its URL at start, from the configuration protocol URL
	/// and from the remote configuration; the device configuration screen opened from the Options screen.
	/// </summary>
	[Collection("Device")]
	public class EnterpriseConfigJobTests
	{
		static T Run<T>(Func<Task<T>> action)
		{
			var task = Task.Run(action);
			Assert.True(Host.Pump(() => task.IsCompleted), "timed out");
			return task.Result;
		}

		/// <summary>The Options screen's row with the given title (its title, then its field and button).</summary>
		static ViewGroup OptionRow(string title)
		{
			Dependency.Resolve<INavigationService>().Navigate("/Options");
			Host.Pump(() => ActivityThread.Current is Lanrabex.Browser.Views.OptionsTabsActivity, 5000);
			IEnumerable<View> All(View v) => new[] { v }.Concat(v is ViewGroup g ? Enumerable.Range(0, g.ChildCount).SelectMany(i => All(g.GetChildAt(i))) : new View[0]);
			return (ViewGroup)All(ActivityThread.Current.Window.DecorView).OfType<TextView>().First(t => t.Text == title).Parent;
		}

		static void SetPreventAppExit(bool value) => Dependency.Resolve<ISettingsService>().SetSetting(Lanrabex.Browser.Settings.EnterpriseSettings.PreventAppExitKey, value);

		[Fact]
		public void ConfigurationProtocolUrlOpenedByAnotherAppImportsTheConfiguration()
		{
			if (Fresh.Elsewhere(this)) return;
			Host.Launch();
			try
			{
				SetPreventAppExit(true);
				string url = Run(() => Dependency.Resolve<IEnterpriseService>().GetConfigurationProtocolHandlerUrlAsync());
				SetPreventAppExit(false);

				Host.Command("open " + url);

				Assert.True(AppSettings.Instance.EnterpriseSettings.PreventAppExit);
				var dialogs = (Calcium.DialogModel.DialogService)Dependency.Resolve<IDialogService>();
				dialogs.OpenDialogs.Single(d => (string)d.Content == AppResources.EnterpriseAdminViewModel_ConfigurationImported_Message).Respond(0);
			}
			finally
			{
				SetPreventAppExit(false);
				Host.Command("quit");
			}
		}

		[Fact]
		public void DeviceConfigurationScreenOpensFromTheOptionsScreen()
		{
			if (Fresh.Elsewhere(this)) return;
			Host.Launch();
			try
			{
				var row = OptionRow(AppResources.DeviceConfiguration_Title);
				Android.Views.ViewHost.Tap(ActivityThread.Current, row.GetChildAt(1));

				Assert.True(Host.Pump(() => ActivityThread.Current is Lanrabex.Browser.Views.OptionListActivity, 5000), "no device configuration screen");
			}
			finally
			{
				Host.Command("quit");
			}
		}
	}
}

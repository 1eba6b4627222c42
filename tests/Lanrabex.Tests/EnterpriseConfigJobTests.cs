using System;
using System.Threading.Tasks;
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

		static void SetPreventAppExit(bool value) => Dependency.Resolve<ISettingsService>().SetSetting(Lanrabex.Browser.Settings.EnterpriseSettings.PreventAppExitKey, value);

		[Fact]
		public void ConfigurationProtocolUrlOpenedByAnotherAppImportsTheConfiguration()
		{
			Host.Launch();
			try
			{
				SetPreventAppExit(true);
				string url = Run(() => Dependency.Resolve<IEnterpriseService>().GetConfigurationProtocolHandlerUrlAsync());
				SetPreventAppExit(false);

				Host.Command("open " + url);

				Assert.True(AppSettings.Instance.EnterpriseSettings.PreventAppExit);
			}
			finally
			{
				SetPreventAppExit(false);
				Host.Command("quit");
			}
		}
	}
}

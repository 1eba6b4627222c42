/*
 * Decides whether the purchase page may be offered and navigates to it through the owning
 * MainViewModel's navigation service. Its refresh and initialise steps complete at once and do
 * nothing.
 */
using System.Threading.Tasks;
using Calcium.Services;
using Lanrabex.Browser.ApplicationModel;

namespace Lanrabex.Browser.Views
{
	public partial class MainViewModel
	{
		public class PurchaseBehavior : ViewModelBehaviorBase
		{
			private readonly MainViewModel vm;

			internal PurchaseBehavior(MainViewModel viewModel)
			{
				vm = viewModel;
			}

			/// <summary>
			/// True only in the Industrial deployment configuration when the enterprise settings
			/// are not licensed.
			/// </summary>
			public bool CanShowPurchaseDialog()
			{
				var typeConstants = DeploymentConfiguration.Industrial;
				var enterpriseSettings = AppSettings.Instance.EnterpriseSettings;
				bool can = (typeConstants && !enterpriseSettings.Licensed);
				return can;
			}

			public void ShowPurchaseDialog()
			{
				vm.NavigationService.Navigate(Routes.Purchase);
			}

			internal override Task RefreshAsync() => Task.CompletedTask;

			internal override Task InitializeAsync() => Task.CompletedTask;
		}
	}
}

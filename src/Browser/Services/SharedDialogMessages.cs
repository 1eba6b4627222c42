using System.Threading.Tasks;
using Calcium;
using Calcium.DialogModel;
using Calcium.Services;

namespace Lanrabex.Browser.Services
{
	/// <summary>
	/// Messages shown to the user from more than one place.
	/// </summary>
	static class SharedDialogMessages
	{
		public static Task ShowDownloadStartedToast()
		{
			return Dependency.Resolve<IDialogService>().ShowToastAsync(new ToastParameters
			{
				Caption = AppResources.BrowserViewModel_DownloadStarted_Caption,
				VerticalOrientation = ToastVerticalOrientation.Top,
			});
		}
	}
}

/*
 * Shows at most one post-launch dialog while messageShown stays set. After a one-second delay it
 * shows either the what's-new dialog for this version or, if no old-OS warning was shown, a
 * periodic rate-and-review prompt. The what's-new dialog is skipped on first run, in Industrial
 * builds, and once its dialog id is hidden. messageShown is cleared again only when no review
 * prompt is due.
 */
using Calcium;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Lanrabex.Browser.Views
{
	partial class MainViewModel
	{
		#region Fields

		private async Task ShowPostLaunchDialogAsync()
		{
			string newVersionDialogId = DeploymentConfiguration.NewVersionDialogId;
			if (!messageShown)
			{
				// Set before the first await, so calls made during the delay return at once.
				messageShown = true;

				// Give a second for the ad to show
				await Task.Delay(TimeSpan.FromSeconds(1.0));

				bool firstRun = AppSettings.FirstRun;

				if (!DeploymentConfiguration.Industrial && !firstRun && this.AppSettings.ShouldShowDialog(newVersionDialogId))
				{
					var buttons = new List<string>()
					{
						AppResources.Dialogs_PromptToReview_Rate,
						AppResources.Dialogs_PromptToReview_BuyFullVersion,
						AppResources.Dialog_Ok
					};
					var body = AppResources.A_MainView_NewInThisVersion_Body;
					var dialogResult = await DialogService.ShowDialogAsync(body, buttons, AppResources.A_MainView_NewInThisVersion_Caption, -1);
					// Marked hidden as soon as it is answered, whatever the answer, so this dialog
					// id is not shown again.
					this.AppSettings.SaveDialogDisplayState(newVersionDialogId, AppSettings.DialogDisplayState.Hide);

					// Indexes follow the buttons list: 0 rate, 1 buy full version. 2 or null does
					// nothing more.
					if (dialogResult != null)
					{
						int result = dialogResult.Value;
						if (result == 0)
						{
							this.AppSettings.UserAgreedToReview = true;
							AnalyticsService.SendEvent("Dialog", "New in this version", "Agreed to Review", this.AppSettings.RunCount);
							// Review is queued two dispatches deep, after the dialog has closed.
							BeginInvoke(() => BeginInvoke(() => SafeExecutor.ExecuteSafely(() => this.ReviewCommand.Execute(null))));
						}
						else if (result == 1)
						{
							AnalyticsService.SendEvent("Dialog", "New in this version", "Agreed to Donate", this.AppSettings.RunCount);
							this.BuyFullVersionCommand.Execute(null);
						}
					}

					await this.WarnIfOldOSVersion();
				}
				else
				{
					if (!await this.WarnIfOldOSVersion())
					{
						// For example, if UsageCountBeforeAds were 5, runs 5, 10 and 15 would
						// prompt. On other runs, or once the user has agreed to review,
						// messageShown is cleared.
						if (!DeploymentConfiguration.BetaConfiguration &&
							AppSettings.Instance.LastSessionExitedCorrectly &&          		    // Only prompts if the previous session exited cleanly
							!this.AppSettings.UserAgreedToReview &&          		    // We're now relying on this flag only.
							this.AppSettings.RunCount % DeploymentConfiguration.UsageCountBeforeAds == 0
						)
						{
							await Task.Delay(TimeSpan.FromSeconds(2.0));
							// The extra two-second wait comes before the prompt; NotNow, Rate and
							// BuyFullVersion are each logged with the run count.
							var revResult = await ShowRateAndReviewDialog();
							if (revResult == RateAndReviewResult.NotNow)
							{
								AnalyticsService.SendEvent("Dialog", $"PromptToReview", "NotNow", this.AppSettings.RunCount);
							}
							else if (revResult == RateAndReviewResult.Rate)
							{
								this.AppSettings.UserAgreedToReview = true;
								AnalyticsService.SendEvent("Dialog", "Agreed to Review", string.Empty, this.AppSettings.RunCount);
								BeginInvoke(() => BeginInvoke(() => SafeExecutor.ExecuteSafely(() => this.ReviewCommand.Execute(null))));
							}
							else if (revResult == RateAndReviewResult.BuyFullVersion)
							{
								AnalyticsService.SendEvent("Dialog", $"PromptToReview", "BuyFullVersion", this.AppSettings.RunCount);
								this.BuyFullVersionCommand.Execute(null);
							}
						}
						else
						{
							messageShown = false;
						}
					}
				}
			}
		}

		#endregion Fields
	}
}

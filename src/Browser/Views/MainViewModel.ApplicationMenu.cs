/*
 * Handles requests to leave the app. An ExitAppRequest may show a notice and launch another
 * package first; both it and the menu handler then go through ExitApp, which saves state before
 * asking the app to exit.
 */
using Calcium;
using Calcium.Messaging;
using Calcium.Services;
using Lanrabex.ApplicationModel;
using Lanrabex.Browser.Services;
using System;
using System.Threading.Tasks;

namespace Lanrabex.Browser.Views
{
    partial class MainViewModel : IMessageSubscriber<ExitAppRequest>
    {
        async Task IMessageSubscriber<ExitAppRequest>.ReceiveMessageAsync(ExitAppRequest message)
        {
            // The notice is skipped only when ShowNotification is false.
            if (message.ShowNotification != false)
            {
                var dialogService = Dependency.Resolve<IDialogService>();
                await dialogService.ShowMessageAsync(AppResources.Global_AppWillNowExit);
            }

            if (!string.IsNullOrEmpty(message.StartAppPackage))
            {
                PackageManagerUtility.LaunchApp(message.StartAppPackage, closeCurrent: true);
            }

            ExitApp();
        }

        private void ExitAppHandler(object obj)
        {
            ExitApp();
        }

        private void ExitApp()
        {
            IApp app = Dependency.Resolve<IApp>();
            PerformPreExit();
            // PerformPreExit has already run synchronously by the time the queued Exit call runs.
            BeginInvoke(() => app.Exit());
        }

    }
}

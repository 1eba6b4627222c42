using Calcium;
using Calcium.ApplicationModel;
using Calcium.Messaging;
using Calcium.Services;
using Lanrabex.Browser.Services;
using Lanrabex.Services;
using System;
using System.Threading.Tasks;

using AndroidLog = Android.Util.Log;

namespace Lanrabex.Browser.Views
{
    public partial class MainViewModel
    {
        Task IMessageSubscriber<ApplicationLifeCycleMessage>.ReceiveMessageAsync(ApplicationLifeCycleMessage message)
        {
            switch (message.State)
            {
                case ApplicationLifeCycleState.Activated:
                case ApplicationLifeCycleState.Launched when message.FastResumeExpired:
                    if (AppSettings.ShowLaunchPadAtStartup)
                    {
                        Task.Run(async () =>
                        {
                            await Task.Delay(300);

                            BeginInvoke(() =>
                            {
#if __ANDROID__
                                BeginInvoke(() =>
                                {
                                    BeginInvoke(() =>
                                    {
                                        ExecuteSafelyAsync(async () =>
                                        {
                                            var app = Dependency.Resolve<Lanrabex.ApplicationModel.IApp>();
                                            if (app.LaunchReason == Lanrabex.ApplicationModel.LaunchReason.Normal)
                                            {
                                                SetLaunchpadVisibility(true);
                                            }
                                        });
                                    });
                                });
#endif
                            });
                        });
                    }

                    bool lockPage = AppSettings.Instance.LaunchPasscodeRequired;
                    ContentVisible = !lockPage;
                    AndroidLog.Info("Timer", "MainViewModel content visible " 
                        + (DateTime.Now - instantiationTime).TotalMilliseconds.ToString() + " MS");
                    break;
                case ApplicationLifeCycleState.Deactivated:
                    lockPage = AppSettings.Instance.LaunchPasscodeRequired;
                    contentVisibleOnDeactivation = ContentVisible;
                    ContentVisible = !lockPage;
                    break;
            }

            if (message.State == ApplicationLifeCycleState.Deactivated || message.State == ApplicationLifeCycleState.Closed)
            {
                PersistStateSafely();
                SafeExecutor.ExecuteSafely(() => { AppSettings.Instance.LastSessionExitedCorrectlyFlag = true; });
                SendSaveStateMessageSafely();
                RemoveDeactivationTimeSetting();
                AddressBarController.CancelAutoCompleteWebClient();

                // Needed to reset state to off because of a bug on Android where the app activation while pressing the back
                // button can cause only part of the address bar stuff to be transitioned back in
                AddressBarController.SetAddressBarState(open: false);
            }
#if __ANDROID__
            if (message.State == ApplicationLifeCycleState.Deactivated)
            {
                var keyboardService = Dependency.Resolve<IKeyboardService>();
                keyboardService.HideKeyboard();
            }
            
            if (message.State == ApplicationLifeCycleState.Launched && !message.FastResumeExpired)
            {
                // Prevents the app from being saved as a white page during a short activation/deactivation.
                ContentVisible = contentVisibleOnDeactivation;
            }
#endif
            return Task.CompletedTask;
        }

        private void RequestIndustrialPermissions()
        {
            var permissionService = Dependency.Resolve<IPermissionsService>();
            permissionService.ArePermissionsGranted(new System.Collections.Generic.List<PermissionTo>
            {
                PermissionTo.AccessFineLocation,
                PermissionTo.AccessCourseLocation,
            }, AppResources.Permissions_Rationale_Location);
        }
    }
}

/*
 * Carries out the browsing calls that page script makes: text zoom, and how navigation errors are
 * handled. Zoom reads and writes go through SafeExecutor.InvokeIfRequiredAsync and block the
 * calling thread for up to five seconds. Navigation-error settings are read and written on the
 * view model directly. A lookup resolves in a fixed order: a per-URL entry first, then the
 * view-model override, then the application setting.
 */
using System;

using Calcium;
using Calcium.Concurrency;
using Calcium.Services;

using Lanrabex.Browser.BrowserModel;
using Lanrabex.Services;

namespace Lanrabex.Browser.Enterprise.ScriptProcessors 
{
    internal class BrowsingScriptHandlers
    {
        private EnterpriseExtension extension;
        private BrowserViewModel VM => extension.BrowserViewModel;
           
        private ISynchronizationContext SynchronizationContext => Dependency.Resolve<ISynchronizationContext>();

        private readonly IMessenger messenger = Dependency.Resolve<IMessenger>();

        public BrowsingScriptHandlers(EnterpriseExtension extension)
        {
            this.extension = extension;
        }

        public void SetZoomLevel(float zoomLevel)
        {
            // The value is clamped to 0.1–5 and then passed through decimal, which keeps the
            // float's seven significant digits, so 1.1f becomes the double 1.1 instead of
            // 1.100000023841858.
            double clampedValue = (double)(decimal)MathExtras.Clamp(zoomLevel, 0.1f, 5f);
            SafeExecutor.InvokeIfRequiredAsync(() => extension.BrowserViewModel.SetTextSize(clampedValue))
                .Wait(5000);
        }

        public float GetZoomLevel()
        {
            var result = new double[1];
            // The lambda writes into a one-element array. If the call has not finished within 5000
            // ms, Wait returns false and the method returns 0, the array's default.
            SafeExecutor.InvokeIfRequiredAsync(() => result[0] = extension.BrowserViewModel.GetTextSize())
                .Wait(5000);

            return (float)result[0];
        }

        public void SetNavigationErrorAction(NavigationErrorAction? errorAction, string url)
        {
            if (!string.IsNullOrWhiteSpace(url))
                VM.SetNavigationErrorAction(url, errorAction);
            else
                VM.NavigationErrorActionOverride = errorAction;
        }

        public NavigationErrorAction GetNavigationErrorAction(string url)
        {
            if (!string.IsNullOrWhiteSpace(url))
            {
                if (VM.NavigationErrorActions.TryGetValue(url, out NavigationErrorAction value))
                    return value;

                throw new Exception("Navigation error action for URL not registered. URL: " + url);
            }

            if (VM.NavigationErrorActionOverride != null)
                return VM.NavigationErrorActionOverride.Value;

            return AppSettings.Instance.EnterpriseSettings.NavigationErrorAction;
        }
    }
}

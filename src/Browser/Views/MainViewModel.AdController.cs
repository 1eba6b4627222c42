/*
 * Nested helper holding a back-reference to the owning MainViewModel and exposing ad hooks for it:
 * eligibility returns false, and preloading and showing an ad on navigation both return an
 * already-completed task. The interval between interstitial ads is read from and written to the
 * view model's app settings.
 */
using Calcium.ApplicationModel;
using Lanrabex.Browser.BrowserModel;
using Lanrabex.Browser.Services;
using System;
using System.Threading.Tasks;
using static Lanrabex.Browser.Views.MainViewModel.Timings;

namespace Lanrabex.Browser.Views
{
    public partial class MainViewModel
    {
        internal class AdControllerInternal
        {
            private readonly MainViewModel vm;
            private readonly object adLock = new object();

            internal AdControllerInternal(MainViewModel viewModel)
            {
                vm = viewModel;
            }

            bool EligibleForInterstitialAd()
            {
                return false;
            }

            internal Task PreloadAdsAsync()
            {                
                return Task.CompletedTask;
            }

            internal Task ShowAdOnNavigationAsync()
            {                
                return Task.CompletedTask;
            }            

            TimeSpan TimeBetweenAds
            {
                get
                {
                    var span = vm.AppSettings.TimeBetweenInterstitialAds;
                    // TimeSpan.MinValue marks the setting as unset, so the default seconds from
                    // Timings are used; any other stored value, including TimeSpan.Zero, is
                    // returned unchanged.
                    if (span == TimeSpan.MinValue)
                    {
                        return TimeSpan.FromSeconds(defaultSecondsBetweenInterstitialAds);
                    }
                    else
                    {
                        return span;
                    }
                }
                set
                {
                    vm.AppSettings.TimeBetweenInterstitialAds = value;
                }
            }                  
        }
    }
}

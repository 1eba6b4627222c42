/*
 * Helper routines for license checks. IsPirated judges a byte payload, and TestForPiratedVersion
 * decides whether enough time has passed since first run. The remaining methods show a localized
 * message, send an analytics event or end the process. The class keeps no state, so the caller
 * chooses which methods run and in what order.
 */
using System;
using System.Xml.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Calcium;
using Lanrabex.Analytics;
using Process = System.Diagnostics.Process;

namespace Lanrabex.Licensing
{
    [Obfuscation(Exclude = false, Feature = "stringencryption", ApplyToMembers = true)]
    [Obfuscation(Exclude = false, Feature = "renaming", ApplyToMembers = true)]
    class AntiPiracyUtil
    {
        internal void ShowMarketplaceDetailTask()
        {
            try
            {
                Dependency.Resolve<Calcium.Services.IMarketplaceService>().ShowDetails();
            }
            catch (Exception ex)
            {
            }
        }

        internal bool IsPirated(byte[] bytes)
        {
            string deviceId = UserIdentifiers.GetDeviceId();
            // A device whose identifier is in this list is never reported as pirated, and the
            // payload check is skipped.
            if (deviceId=="9d29477jgxFN7bJvvpzEXwRySy8=" ||
                deviceId=="Gzu/hw+XkEdvk0qIUaGJj0rvlSo=" ||
                deviceId=="uckF7X2v8cBG1p56LzI926H4UeI=" ||
                deviceId=="75EF+sVpIX2HDe15X5HPYnbpa6Y="
               )
            {
                return false;
            }

            try
            {
                // If Load succeeds, the payload is not treated as pirated; any exception falls
                // through to return true.
                XDocument.Load(System.Text.Encoding.UTF8.GetString(bytes, 0, bytes.Length));
                return false;
            }
            catch (Exception ex)
            {
            }

            return true;
        }

        internal bool TestForPiratedVersion(DateTime firstRunDate)
        {
            // The threshold is read again on every call, so it varies; for example, 4 days since
            // first run exceeds every possible value.
            bool check = DateTime.UtcNow-firstRunDate>RandomPeriodAfterInstallToCheckForPiratedVersion;
            return check;
        }

        private TimeSpan RandomPeriodAfterInstallToCheckForPiratedVersion
        {
            get
            {
                // Next has an exclusive upper bound, so the period is a whole number of hours from
                // 25 through 71.
                TimeSpan period = TimeSpan.FromHours(new Random().Next(25, 72));
                return period;
            }
        }

        internal async Task ShowPiratedMessage(Func<string, string> getStringFunc)
        {
            // These are resource keys; getStringFunc maps them to the text that is shown.
            var body = "Bootstrapper_AppPirated_Message";
            var caption = "Bootstrapper_AppPirated_Caption";
            await Dependency.Resolve<Calcium.Services.IDialogService>().ShowMessageAsync(getStringFunc(body), getStringFunc(caption));
        }

        internal void TerminateApp()
        {
            var scheduler = Dependency.Resolve<Calcium.Concurrency.ISynchronizationContext>();
            // The kill is queued through Post, so it runs later on that context rather than inside
            // this call.
            scheduler.Post(() =>
            {
                // Termina o app imediatamente
                Android.OS.Process.KillProcess(Android.OS.Process.MyPid());
                Java.Lang.JavaSystem.Exit(1);
            });
        }

        internal void SendPiratedVersionAnalytics(string buildVersion)
        {
            Dependency.Resolve<IAnalyticsService>().SendEvent("Licensing", "Pirated", " AssemblyVersion: "+buildVersion);
        }
    }
}

/*
 * Maps navigation route paths to handlers on the routing service. Most routes start an activity
 * with StartActivityForResult, on whichever activity the container resolves when the route fires;
 * a template variant also passes a layout resource id as an intent extra under LayoutIdKey.
 * Downloads opens the system download viewer and logs a warning if no app handles it. About
 * inflates a view, binds it to its view model and shows it in a dialog that the view model can
 * close. Two routes are registered with literal paths: one opens a reusable log activity, the
 * other publishes a navigate command to the help URL.
 */
using System;
using Android.App;
using Android.Content;
using Android.Support.V4.App;
using Android.Views;
using Calcium;
using Calcium.DialogModel;
using Calcium.Navigation;
using Lanrabex.Browser.Controls;
using Lanrabex.Browser.Views;

namespace Lanrabex.Browser
{
    internal class NavigationServiceRoutes
    {
        /// <summary>
        /// Must be given the routing service before any navigation; every handler ignores its
        /// argument.
        /// </summary>
        public void Register(IRoutingService routingService)
        {
            routingService.RegisterPath(Routes.Downloads, new Action<object>(ShowDownloads));
            routingService.RegisterPath(Routes.About, new Action<object>(ShowAboutScreen));
            routingService.RegisterPath(Routes.History, _ => LaunchActivity<HistoryActivity>(ActivityCodes.History));
            routingService.RegisterPath(Routes.SharingHistory, _ => LaunchActivity<SharingHistoryActivity>(ActivityCodes.SharingHistory));
            routingService.RegisterPath(Routes.Favourites, _ => LaunchActivity<FavouritesActivity>(ActivityCodes.Favourites));
            routingService.RegisterPath(Routes.Options, _ => LaunchActivity<OptionsTabsActivity>(ActivityCodes.Options));
            routingService.RegisterPath(Routes.OptionList, _ => LaunchActivity<OptionListActivity>(ActivityCodes.OptionList));
            routingService.RegisterPath(Routes.RemoteApplication, _ => LaunchActivity<RemoteWebApplicationActivity>(ActivityCodes.RemoteApplication));
            routingService.RegisterPath(Routes.EnterpriseAdministration, _ => LaunchActivity<EnterpriseAdministrationActivity>(ActivityCodes.EnterpriseAdministration));
            routingService.RegisterPath(Routes.License, _ => LaunchActivity<LicenseViewActivity>(ActivityCodes.License));
            // Routes.DeviceConfiguration opens the same OptionListActivity as Routes.OptionList;
            // only the route and request-code constants differ.
            routingService.RegisterPath(Routes.DeviceConfiguration, _ => LaunchActivity<OptionListActivity>(ActivityCodes.DeviceConfiguration));
            routingService.RegisterPath(Routes.BarcodeDecoderList, _ => LaunchActivity<BarcodeDecoderListActivity>(ActivityCodes.BarcoderDecoderList));
            routingService.RegisterPath(Routes.Reusable, _ => LaunchActivity<Lanrabex.Browser.UI.ReusableActivity>(ActivityCodes.ReusableActivity));
            routingService.RegisterPath(Routes.ListView, _ => LaunchActivity<RecyclerViewActivity>(ActivityCodes.ListView));
            routingService.RegisterPath(Routes.UrlRules, _ => LaunchActivity<UrlRulesActivity>(ActivityCodes.UrlRules));
            routingService.RegisterPath(Routes.JavaScriptItems, _ => LaunchActivity<JavaScriptItemsActivity>(ActivityCodes.JavaScriptItems));
            // Template routes pass a layout resource id that LaunchActivityWithTemplate stores in
            // the intent under LayoutIdKey, so one activity type such as RecyclerViewActivity can
            // host different layouts.
            routingService.RegisterPath(Routes.JavaScriptTemplateSelector, _ => LaunchActivityWithTemplate<RecyclerViewActivity>(ActivityCodes.JavaScriptTemplateSelector, 2131361867));
            routingService.RegisterPath(Routes.JavaScriptEditor, _ => LaunchActivity<JavaScriptEditorActivity>(ActivityCodes.JavaScriptEditor));
            routingService.RegisterPath(Routes.CssEditor, _ => LaunchActivityWithTemplate<Lanrabex.Browser.UI.ReusableActivity>(ActivityCodes.CssEditor, 2131361836));
            routingService.RegisterPath(Routes.Eula, _ => LaunchActivityWithTemplate<Lanrabex.Browser.UI.ReusableActivity>(ActivityCodes.Eula, 2131361863));
            routingService.RegisterPath(Routes.MenuIdChooser, _ => LaunchActivityWithTemplate<RecyclerViewActivity>(ActivityCodes.DeviceSdkChooser, 2131361877));
            routingService.RegisterPath(Routes.MenuCustomization, _ => LaunchActivity<MenuCustomizationActivity>(ActivityCodes.None));
            routingService.RegisterPath(Routes.SelectFromList, _ => LaunchActivityWithTemplate<RecyclerViewActivity>(ActivityCodes.None, 2131361939));
            routingService.RegisterPath(Routes.MultiSelect, _ => LaunchActivityWithTemplate<RecyclerViewActivity>(ActivityCodes.None, 2131361878));
            routingService.RegisterPath(Routes.Purchase, _ => LaunchActivity<PurchaseActivity>(ActivityCodes.None));
            // Bypasses this class's launch helpers and delegates to the registered
            // IReusableActivityLauncher with the log layout and the LogViewModel type.
            routingService.RegisterPath("Log/", _ => Dependency.Resolve<Lanrabex.Browser.UI.IReusableActivityLauncher>().LaunchActivity(Resource.Layout.LogView, typeof(Lanrabex.Browser.Views.Log.LogViewModel)));
            // Publishes a navigate command through the messenger; the help URL is opened in a new
            // tab when one is available, according to TabMode.NewIfAvailable.
            routingService.RegisterPath("/Help", _ => Dependency.Resolve<Calcium.Services.IMessenger>().PublishAsync(new BrowserModel.NavigateCommandArgs(WellKnownUrls.AppHelp, BrowserModel.TabMode.NewIfAvailable)));
        }

        private void ShowAboutScreen(object arg)
        {
            // Inflated with a null parent, using the context resolved from the container, and cast
            // directly to AboutView.
            var view = (AboutView)global::Android.Views.LayoutInflater.From(Dependency.Resolve<Android.Content.Context>()).Inflate(AboutView.LayoutResourceId, null);
            AboutViewModel viewModel = Dependency.Resolve<AboutViewModel>();
            var title = AppResources.About_Title;
            DialogController controller = new DialogController();
            // The controller is created before the dialog is shown so the view model's
            // DismissRequested can close it with the event arguments.
            viewModel.DismissRequested += (sender, args) => controller.Close(args);
            view.DataContext = viewModel;
            Dependency.Resolve<Calcium.Services.IDialogService>().ShowDialogAsync(view, title, controller: controller);
        }

        private void ShowDownloads(object arg)
        {
            var context = Dependency.Resolve<Context>();

            try
            {
                // Opens the system's download list through DownloadManager.ActionViewDownloads.
                context.StartActivity(new Intent(Android.App.DownloadManager.ActionViewDownloads));
            }
            catch (ActivityNotFoundException ex)
            {
                // When no app handles the intent the failure is logged as a warning and navigation
                // does nothing.
                Dependency.Resolve<Calcium.Logging.ILog>().Warn(nameof(NavigationServiceRoutes) + ": ShowDownloads raised ActivityNotFoundException.", ex);
            }
        }

        /// <summary>
        /// Extra name under which the template layout id travels; internal so other code in the
        /// assembly can read the same key.
        /// </summary>
        internal const string LayoutIdKey = "LayoutId";

        void LaunchActivity<TActivity>(int requestCode)
        {
            LaunchActivity(typeof(TActivity), requestCode);
        }

        void LaunchActivity(Type activityType, int requestCode)
        {
            var activity = Dependency.Resolve<Android.App.Activity>();
            // An explicit intent naming the target activity class, started from the currently
            // resolved activity.
            var intent = new Intent(activity, activityType);
            activity.StartActivityForResult(intent, requestCode);
        }

        void LaunchActivityWithTemplate<TActivity>(int requestCode, int templateId)
        {
            LaunchActivityWithTemplate(typeof(TActivity), requestCode, templateId);
        }

        void LaunchActivityWithTemplate(Type activityType, int requestCode, int templateId)
        {
            var activity = Dependency.Resolve<Android.App.Activity>();
            var intent = new Intent(activity, activityType);

            // Stores templateId as an int extra, which the receiving activity can read back under
            // LayoutIdKey.
            intent.PutExtra(LayoutIdKey, templateId);

            activity.StartActivityForResult(intent, requestCode);
        }

        internal class ActivityCodes
        {
            /// <summary>
            /// Seven routes have distinct request codes, 9231 to 9237; every other code equals 0,
            /// the same value as None.
            /// </summary>
            internal const int None = 0 , History = 9231, Favourites=9232, Options=9233, RemoteApplication=9234, EnterpriseAdministration=9235, License=9236, DeviceSdkChooser=0, DeviceConfiguration=0, BarcoderDecoderList=0, OptionList=0, ReusableActivity=0, ListView=0, UrlRules=0,
                JavaScriptItems = 0, JavaScriptTemplateSelector = 0, JavaScriptEditor=0, CssEditor=0, Eula=0, Purchase = 0, SharingHistory = 9237;
        }
    }
}

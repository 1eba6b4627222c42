/*
 * Declares the browser's main activity and the state shared by its partial parts. Its attributes
 * make it the launcher entry, register it for http and https VIEW intents and for the
 * configuration scheme, and keep one instance, so later intents go to OnNewIntent. Listed
 * configuration changes such as rotation, screen size and keyboard do not recreate the activity;
 * they reach OnConfigurationChanged. The reset event and semaphore order the bootstrapper, final
 * UI tasks and the first resume, while the timing fields support start-up measurement.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Android.App;
using Android.Content.PM;
using Android.Support.V4.View;
using Android.Views;
using Calcium;
using Calcium.Messaging;
using Calcium.UI.Data;
using Lanrabex.Browser.Views;
using Lanrabex.UI.Controls;
using SlidingMenuSharp.App;

namespace Lanrabex.Browser
{
    [IntentFilter(new[] { "android.intent.action.VIEW" }, Categories = new[] { "android.intent.category.DEFAULT", "android.intent.category.BROWSABLE" }, Icon = "@drawable/icon", DataSchemes = new[] { "http", "https" })]
    [IntentFilter(new[] { "android.intent.action.VIEW" }, Categories = new[] { "android.intent.category.DEFAULT", "android.intent.category.BROWSABLE" }, DataScheme = "IndustrialBrowserConfiguration")]
    [Activity(Label = "@string/Global_ConsumerAppName",
        Icon = "@drawable/icon",
        ConfigurationChanges = Android.Content.PM.ConfigChanges.ScreenSize | Android.Content.PM.ConfigChanges.Orientation |
                               Android.Content.PM.ConfigChanges.KeyboardHidden,
        WindowSoftInputMode = SoftInput.AdjustResize | SoftInput.StateHidden,
        AlwaysRetainTaskState = true,
        LaunchMode = LaunchMode.SingleInstance,
        // Explicitly allow other applications to communicate to this
        // application.
        Exported = true,
        MainLauncher = true)]
    public partial class MainActivity : SlidingFragmentActivity,
                                        Controls.IOnTabReselectedListener,
                                        ViewPager.IOnPageChangeListener,
                                        IBrowserViewResolver,
                                        IMessageSubscriber<ClearFocusRequest>,
                                        IMessageSubscriber<VisualStateChangeRequest>,
                                        IMessageSubscriber<AppBarStateChangingEvent>,
                                        IMessageSubscriber<MainViewModelEvent>,
                                        IMessageSubscriber<Calcium.ApplicationModel.ApplicationLifeCycleMessage>,
                                        UI.INativeView,
                                        Calcium.ComponentModel.IProvider<ApplicationModel.IRootViewModel>
    {
        // Set by the bootstrapper thread, or at once if bootstrapping already ran. A pool thread
        // waits on it before the final UI work.
        private readonly ManualResetEvent bootstrapperResetEvent = new ManualResetEvent(false);

        // Starts at zero. PerformFinalUITasks releases it once, and the first OnResume waits on
        // it.
        readonly SemaphoreSlim secondarySemaphore = new SemaphoreSlim(0);

        // Filled in PerformFinalUITasks with the actions that remove the address bar bindings;
        // OnDestroy runs each of them.
        private List<Action> unbindActions = new List<Action>();

        // Applies the layout's bindings in PerformFinalUITasks; OnDestroy calls RemoveBindings on
        // it.
        private readonly XmlBindingApplicator bindingApplicator = new XmlBindingApplicator();

        // Created with the activity object and disposed at the first root layout, so it times
        // construction up to that point.
        private TimerTool mainTimerTool = new TimerTool("MainActivity", "mainTimerTool");
        // Set when the object is built; start-up durations in PerformFinalUITasks are measured
        // from here.
        readonly DateTime beginInitTime = DateTime.UtcNow;
        private DateTime lastLogRecordTime = DateTime.UtcNow;
        // Equal to 100 dips in pixels.
        private readonly int keyboardHeightShift = Calcium.UI.DipsPixelTranslator.TranslateDipsToPixels(100f);

        static MainActivity()
        {
            // Runs once per process, before any instance is created, so TimerTool is switched off
            // before any of the activity's timers start.
            TimerTool.Enabled = false;
        }

        public MainActivity()
        {
            // Marks the point when the activity object is constructed.
            this.RecordTime("0.5");
        }

        private void RecordTime(string marker)
        {
        }

        // Splits long text into 4000-character entries, because Android truncates long log lines.
        // For example, 9000 characters gives entries of 4000, 4000 and 1000.
        internal static void LogErrorInChunks(string tag, string content)
        {
            // Text of exactly 4000 characters is logged as one entry; each recursive call handles
            // what is left after the first 4000.
            if (content.Length > 4000)
            {
                Android.Util.Log.Error(tag, content.Substring(0, 4000));
                LogErrorInChunks(tag, content.Substring(4000));
                return;
            }

            Android.Util.Log.Error(tag, content);
        }
    }
}

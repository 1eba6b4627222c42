/*
 * Startup wiring for the browser app runs in three steps that must be called in order.
 * InitializeCriticalToUI hooks activity lifecycle callbacks and registers a Theme factory.
 * PerformPreBootstrapperRun fills the namespace-alias and static-resource registries, then creates
 * the Calcium Bootstrapper and runs its pre-run step. RunAsync awaits the bootstrapper, registers
 * services, view factories and a SwitchCompat binder, routes navigation paths, runs the
 * bootstrapper's deferred actions, and initializes the main view model. The bootstrapper field
 * carries state from the second step to the third, so RunAsync fails if PerformPreBootstrapperRun
 * has not run first.
 */
using System;
using System.Threading.Tasks;
using Calcium;
using Calcium.Services;
using Calcium.UI.Data;
using Lanrabex.Browser.Services.Implementation;
using Lanrabex.Browser.Theming;
using Lanrabex.Browser.UI;
using Lanrabex.Browser.Views;
using Lanrabex.Browser.Controls;
using Lanrabex.UI.Xaml;
using Lanrabex.UI.Xaml.Data;
using Lanrabex.UI.Controls;

namespace Lanrabex.Browser
{
    /// <summary>
    /// Holds the single ViewFactory and the Bootstrapper shared by the three startup steps; no
    /// state flows between calls except through these two fields and the global Dependency
    /// container.
    /// </summary>
    internal class LauncherBootstrapper
    {
        /// <summary>
        /// Captured by every view-creating lambda registered below, so one factory instance serves
        /// all later resolutions, including those made long after startup.
        /// </summary>
        readonly ViewFactory viewFactory = new ViewFactory();

        /// <summary>
        /// Assigned only in PerformPreBootstrapperRun and dereferenced in RunAsync, so calling
        /// RunAsync first throws a NullReferenceException.
        /// </summary>
        private Bootstrapper bootstrapper;

        internal void InitializeCriticalToUI()
        {
            // Registered on the UI thread before the first activity resumes, so the monitor sees the launch.
            ((Android.App.Application)Android.App.Application.Context).RegisterActivityLifecycleCallbacks(new Lanrabex.Browser.ApplicationModel.ApplicationLifecycleMonitor().ActivityMonitor);

            // The lambda reads AppSettings.Instance.Theme each time the container invokes it, not
            // once at registration, so a changed setting is picked up by later resolutions that
            // call the factory.
            Dependency.Register<Theme>(
                () =>
                {
                    return AppSettings.Instance.Theme;
                }
            );
        }

        /// <summary>
        /// Prepares the lookup registries the bootstrapper needs, then constructs it; the
        /// registries are filled before the Bootstrapper is created so that its pre-run step can
        /// already see them.
        /// </summary>
        internal void PerformPreBootstrapperRun(Lanrabex.ApplicationModel.IApp app, BootstrapperProgressMonitor monitor)
        {
            // Dialog themes come from the platform's device-default styles, dark and light, rather
            // than from app resources.
            var parameters = new BootstrapperParameters
            {
                DialogDarkThemeResource = Android.Resource.Style.ThemeDeviceDefault,
                DialogLightThemeResource = Android.Resource.Style.ThemeDeviceDefaultLight,
            };

            // Resolves the alias registry, naming NamespaceAliasRegistry as the concrete type to
            // use when the container has no other mapping for the interface.
            var namespaceAliasRegistry = Dependency.Resolve<INamespaceAliasRegistry, NamespaceAliasRegistry>();

            using (new TimerTool("RegisterAlias"))
            {
                // Each call passes the alias first and then two further names; several aliases
                // ("x", "platform", "extrasPlatform") share the same first namespace and differ
                // only in the last argument.
                namespaceAliasRegistry.RegisterNamespaceAlias("x", "Calcium.UI.Elements", "Calcium.UI.Data");
                namespaceAliasRegistry.RegisterNamespaceAlias("l", "Lanrabex.Browser.Views", "Lanrabex.Browser.Launcher");
                namespaceAliasRegistry.RegisterNamespaceAlias("b", "Lanrabex.Browser.Views", "Lanrabex.Browser");
                namespaceAliasRegistry.RegisterNamespaceAlias("s", "Lanrabex.Browser", "Lanrabex.Browser");
                namespaceAliasRegistry.RegisterNamespaceAlias("t", "Lanrabex.Browser.Theming", "Lanrabex.Browser");
                namespaceAliasRegistry.RegisterNamespaceAlias("r", "Lanrabex.Browser.Resources", "Lanrabex.Browser");
                namespaceAliasRegistry.RegisterNamespaceAlias("p", "Calcium.UI.Elements.ValueConverters", "Calcium.Platform");
                namespaceAliasRegistry.RegisterNamespaceAlias("launcherData", "Lanrabex.UI.Xaml.Data", "Lanrabex.Browser.Launcher");
                namespaceAliasRegistry.RegisterNamespaceAlias("platform", "Calcium.UI.Elements", "Calcium.Platform");
                namespaceAliasRegistry.RegisterNamespaceAlias("extrasPlatform", "Calcium.UI.Elements", "Calcium.Extras.Platform");
                namespaceAliasRegistry.RegisterNamespaceAlias("launcherControls", "Lanrabex.UI.Controls", "Lanrabex.Browser.Launcher");
            }

            // A single registry instance is registered before it is filled; because the container
            // holds this same object, the entries added below are visible through later
            // resolutions.
            var staticResourceRegistry = new StaticResourceRegistry();

            Dependency.Register<IStaticResourceRegistry>(staticResourceRegistry);

            using (new TimerTool("staticResourceRegistry"))
            {
                // Keys are plain strings matched exactly on lookup, so a key such as
                // "AbsentValueToVisibiltyConverter" must be referenced with exactly that spelling.
                staticResourceRegistry["BooleanToVisibilityConverter"] = new Calcium.UI.Elements.BooleanToVisibilityConverter();
                staticResourceRegistry["StringParsingValueConverter"] = new Calcium.UI.Elements.ValueConverters.StringParsingValueConverter();
                staticResourceRegistry["ListAdapterConverter"] = new Calcium.UI.Elements.ListAdapterConverter();
                staticResourceRegistry["RecyclerViewAdapterConverter"] = new RecyclerViewAdapterConverter();
                staticResourceRegistry["ColorBrightnessConverter"] = new ColorBrightnessConverter();
                staticResourceRegistry["ColorAlphaConverter"] = new ColorAlphaConverter();
                staticResourceRegistry["FontPathToTypefaceConverter"] = new Calcium.UI.Elements.FontPathToTypefaceConverter();
                staticResourceRegistry["AdaptiveCollectionConverter"] = new AdaptiveCollectionConverter();
                staticResourceRegistry["StringFormatConverter"] = new Calcium.UI.Elements.StringFormatConverter();
                staticResourceRegistry["AbsentValueToVisibiltyConverter"] = new Calcium.UI.Elements.AbsentValueToVisibiltyConverter();
                staticResourceRegistry["LanguageNameConverter"] = new LanguageNameConverter();
                staticResourceRegistry["DigitReceivedConverter"] = new DigitReceivedConverter();
                staticResourceRegistry["RangeToProgressConverter"] = new RangeToProgressConverter();
                staticResourceRegistry["UrlToImageConverter"] = new Windows.UrlToImageConverter();
                staticResourceRegistry["InverseBooleanConverter"] = new Calcium.UI.Elements.InverseBooleanConverter();
                staticResourceRegistry["ThemePerceivedBrightnessConverter"] = new ThemePerceivedBrightnessConverter();
                staticResourceRegistry["UICommandToToolbarItemConverter"] = new Lanrabex.UI.Commanding.UICommandToToolbarItemConverter();
                staticResourceRegistry["UICommandToMenuItemConverter"] = new Lanrabex.UI.Commanding.UICommandToMenuItemConverter();
            }

            using (new TimerTool("bootstrapper.PerformPreBootstrapperRun"))
            {
                // Stored in the field so RunAsync can call Run on the same instance that performed
                // the pre-run step.
                bootstrapper = new Bootstrapper(app, parameters);
                bootstrapper.PerformPreBootstrapperRun(app, monitor);
            }
        }

        /// <summary>
        /// Precondition: PerformPreBootstrapperRun has completed. Any exception escaping the body
        /// is inspected for a ResolutionException, possibly nested, and then rethrown unchanged.
        /// </summary>
        internal async Task RunAsync(Android.Content.Context context, Lanrabex.ApplicationModel.IApp app, BootstrapperProgressMonitor monitor)
        {
            using (new TimerTool("LauncherBootstrapper.RunAsync"))
            {
                try
                {
                    // Records the assembly holding LauncherBootstrapper as the build assembly
                    // before the bootstrapper runs.
                    Lanrabex.Browser.ApplicationModel.BuildInfo.SetBuildAssembly(typeof(LauncherBootstrapper).Assembly);

                    monitor.IncrementProgress("Bootstrapper Run...");

                    // Run returns actions that are held back and executed only after all
                    // registrations below, so they can resolve the services registered here.
                    var postBootstrapActions = await bootstrapper.Run(context, monitor);

                    // Registered without isSingleton, leaving instance lifetime to the container's
                    // default for this overload.
                    Dependency.Register<IOptionsTabView>(
                        () =>
                        {
                            return new OptionsTabFragment();
                        }
                    );

                    Dependency.Register<Lanrabex.Browser.Services.IViewService>(
                        () =>
                        {
                            return new Lanrabex.Browser.Services.Implementation.ViewService();
                        },
                        isSingleton: true
                    );

                    Dependency.Register<Lanrabex.Browser.Services.IMediaControllerService>(
                        () =>
                        {
                            return new Lanrabex.Browser.Services.MediaControllerService();
                        },
                        isSingleton: true
                    );

                    Dependency.Register<Calcium.UserOptionsModel.IListPresenter>(
                        () =>
                        {
                            return new ListPresenter();
                        },
                        isSingleton: true
                    );

                    // Route handlers are attached to the container's routing service here; each
                    // one resolves its dependencies when the route fires, not now.
                    using (new TimerTool("IRoutingService"))
                    {
                        var routingService = Dependency.Resolve<Calcium.Navigation.IRoutingService>();
                        var serviceRoutes = new NavigationServiceRoutes();
                        serviceRoutes.Register(routingService);
                    }

                    using (new TimerTool("Dialogs"))
                    {
                        Dependency.Register<Lanrabex.Browser.Services.ICoachMarkService>(
                            () =>
                            {
                                return new Lanrabex.Browser.Services.CoachMarkService();
                            },
                            isSingleton: true
                        );

                        // Each view factory passes a numeric layout resource to
                        // viewFactory.CreateView; flagged non-singleton so each resolution asks
                        // for a freshly created view.
                        Dependency.Register<Lanrabex.Browser.Views.INagScreenView>(
                            () =>
                            {
                                return viewFactory.CreateView<Lanrabex.Browser.Views.NagScreenView>(2131361879);
                            },
                            isSingleton: false
                        );

                        Dependency.Register<Lanrabex.Browser.Views.IDownloadDialogView>(
                            () =>
                            {
                                return viewFactory.CreateView<Lanrabex.Browser.Views.DownloadFileDialog>(2131361841);
                            },
                            isSingleton: false
                        );

                        Dependency.Register<Lanrabex.Browser.Views.IPasscodeView>(
                            () =>
                            {
                                return viewFactory.CreateView<PasscodeDialog>(2131361925);
                            },
                            isSingleton: false
                        );

                        Dependency.Register<Lanrabex.UI.Controls.IIconToast>(
                            () =>
                            {
                                return viewFactory.CreateView<ImageToast>(2131361861);
                            },
                            isSingleton: false
                        );

                        Dependency.Register<IColorPicker>(
                            () =>
                            {
                                return new ColorPickerDialog();
                            },
                            isSingleton: false
                        );

                        Dependency.Register<IFullScreenDialog>(
                            () =>
                            {
                                return new FullScreenDialog();
                            },
                            isSingleton: false
                        );

                        // Same pattern as the explicit registrations above, folded into
                        // RegisterViewBuilder: layout id first, optional key, no self-binding.
                        RegisterViewBuilder<IFavouriteEditor, FavouriteEditor>(2131361850);
                        RegisterViewBuilder<IPageTileEditor, PageTileEditor>(2131361923);
                        // Registered under the key "PasscodeDialog" in addition to the unkeyed
                        // IPasscodeView registration above, which builds the same view type from
                        // the same layout.
                        RegisterViewBuilder<Lanrabex.Browser.Views.IPasscodeView, PasscodeDialog>(2131361925, key: "PasscodeDialog");
                        RegisterViewBuilder<IWelcomeDialog, WelcomeDialog>(2131361956);
                        RegisterViewBuilder<IRateAndReviewDialog, RateAndReviewDialog>(2131361929);

                        Dependency.Register<IWebViewDialog>(
                            () =>
                            {
                                // The activity is resolved when the dialog is requested, so the
                                // dialog is created against whichever activity is registered at
                                // that moment.
                                var activity = Dependency.Resolve<Android.App.Activity>();
                                // Wrap-content size with centre gravity inside a FrameLayout
                                // parent.
                                var view = new WebViewDialog(activity) { LayoutParameters = new Android.Widget.FrameLayout.LayoutParams(Android.Widget.FrameLayout.LayoutParams.WrapContent, Android.Widget.FrameLayout.LayoutParams.WrapContent) { Gravity = Android.Views.GravityFlags.Center } };
                                return view;
                            },
                            isSingleton: false
                        );
                    }

                    // Teaches the XML binding system to two-way bind a SwitchCompat's "Checked"
                    // property: it subscribes to CheckedChange, unsubscribes with the same
                    // handler, and takes the new value from args.IsChecked.
                    Calcium.UI.Data.XmlBindingApplicator.SetViewBinder(
                        typeof(Android.Support.V7.Widget.SwitchCompat),
                        "Checked",
                        new Calcium.UI.Data.ViewEventBinder<Android.Support.V7.Widget.SwitchCompat, Android.Widget.CompoundButton.CheckedChangeEventArgs, bool>
                        (
                            addEventHandler: (view, h) => view.CheckedChange += h,
                            removeEventHandler: (view, h) => view.CheckedChange -= h,
                            extractValueFromEventArg: (view, args) => args.IsChecked));

                    Dependency.Register<Lanrabex.Browser.Controls.IFilePicker>(
                        () =>
                        {
                            return new Controls.FilePicker();
                        },
                        isSingleton: false
                    );

                    Dependency.Register<Lanrabex.Browser.UI.IReusableActivityLauncher>(
                        () =>
                        {
                            return new Lanrabex.Browser.UI.ReusableActivityLauncher();
                        },
                        isSingleton: false
                    );

                    Dependency.Register<Lanrabex.DeviceSupport.UI.IKnownViewLauncher>(() => new KnownViewLauncher(), isSingleton: false);

                    Dependency.Register<Lanrabex.Browser.Services.IDeviceAdminService>(
                        () =>
                        {
                            return new Lanrabex.Browser.Services.Implementation.DeviceAdminService();
                        },
                        isSingleton: true
                    );


                    // Runs the actions returned by bootstrapper.Run, in the order returned; an
                    // exception from any one stops the rest and goes to the catch below.
                    foreach (var action in postBootstrapActions)
                        action();

                    // The cast requires IMainViewModel to resolve to a MainViewModel; any other
                    // implementation throws InvalidCastException here.
                    var mainViewModel = (MainViewModel)Dependency.Resolve<IMainViewModel>();
                    await mainViewModel.EnsureInitializedAsync();
                }
                catch (Exception ex)
                {
                    // Example: a wrapper exception whose InnerException is a ResolutionException
                    // skips the direct match, enters the loop, steps once to the inner exception
                    // and stops there. With no ResolutionException anywhere, the loop ends when
                    // InnerException becomes null.
                    Calcium.InversionOfControl.ResolutionException resolutionException = ex as Calcium.InversionOfControl.ResolutionException;

                    var lastInnerException = ex;
                    while (resolutionException == null && lastInnerException != null)
                    {
                        lastInnerException = lastInnerException.InnerException;
                        resolutionException = lastInnerException as Calcium.InversionOfControl.ResolutionException;
                        if (resolutionException != null)
                            break;
                    }

                    if (resolutionException != null)
                    {
                        System.Console.WriteLine(resolutionException.Message);

                        // Breaks only when a debugger is attached, so release runs just print the
                        // message.
                        if (System.Diagnostics.Debugger.IsAttached)
                            System.Diagnostics.Debugger.Break();
                    }

                    // A bare throw rethrows the original exception with its stack trace, so
                    // startup still fails after logging.
                    throw;
                }
            }
        }

        /// <summary>
        /// TDialog must be an Android View that also implements TRegister, which lets the created
        /// view be returned directly as the registered service. Registration is non-singleton and
        /// optionally keyed.
        /// </summary>
        private void RegisterViewBuilder<TRegister, TDialog>(int layoutId, string key = null, bool bindToSelf = false) where TDialog : Android.Views.View, TRegister
        {
            Dependency.Register<TRegister>(() =>
            {
                var view = viewFactory.CreateView<TDialog>(layoutId);

                // When requested, bindings from the same layout are applied with the view passed
                // as both of the first two arguments; the calls in this class leave bindToSelf
                // false.
                if (bindToSelf)
                {
                    var applicator = new XmlBindingApplicator();
                    applicator.ApplyBindings(view, view, layoutId);
                }

                return view;
            },
            false, key);
        }
    }
}

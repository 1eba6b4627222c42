/*
 * Models one launchpad tile: its observable display state, XML persistence and what happens when
 * the user activates it. The constructors wire a launch command and subscribe to theme messages,
 * so each instance is known to the messenger from creation. Launch runs an optional pre-action, an
 * optional passcode or fingerprint gate and an optional private-browsing request, then takes one
 * of three routes: remote application, HTML app, or plain URL. ToXElement and FromXElement
 * round-trip the state, with a class version gating which elements are read. Theme messages
 * recolour only tiles whose colours were never set explicitly.
 */
using Calcium.ComponentModel;
using System;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using System.Xml.Linq;
using Calcium;
using Calcium.IO;
using Calcium.Logging;
using Calcium.Messaging;
using Calcium.Services;
using Lanrabex.Browser.BrowserModel;
using Lanrabex.Browser.Enterprise;
using Lanrabex.Browser.Services;
using Lanrabex.Browser.Theming;
using Lanrabex.Browser.Views;
using Lanrabex.UI.Xaml;
using Lanrabex.Analytics;
using Lanrabex.Browser.ApplicationModel;
using Lanrabex.Browser.HtmlAppModel;

namespace Lanrabex.Browser.MenuModel
{
    /// <summary>
    /// Change notification comes from ObservableBase through Set, which reports whether the stored
    /// value actually changed.
    /// </summary>
    public class Tile : ObservableBase, ITile, IXmlConvertible, IMessageSubscriber<ThemePropertyChangedMessage>
    {
        /// <summary>
        /// Written into every saved tile and compared in FromXElement, where elements added in
        /// later versions are read only when the saved version is high enough.
        /// </summary>
        private const int classVersion = 3;
        /// <summary>
        /// Element names shared by ToXElement and FromXElement; renaming one makes previously saved
        /// tiles lose that value on load.
        /// </summary>
        internal static class XmlNames
        {
            internal const string Root = "Tile";
            internal const string ClassVersion = "ClassVersion";
            internal const string Id = "Id";
            internal const string Url = "Url";
            internal const string Title = "Title";
            internal const string BackgroundColor = "BackgroundColor";
            internal const string ForegroundColor = "ForegroundColor";
            internal const string TileType = "TileType";
            internal const string Category = "Category";
            internal const string AddedOn = "AddedOn";
            internal const string FavoriteId = "FavoriteId";
            internal const string FrontImageUrl = "FrontImageUrl";
            internal const string RegionId = "RegionId";
            internal const string RequirePasscode = "RequirePasscode";
            internal const string OpenInPrivateBrowsingMode = "OpenInPrivateBrowsingMode";
            internal const string ShowImage = "ShowImage";
        }

        /// <summary>
        /// Set once a background colour is explicitly assigned or loaded; while false the colour
        /// follows the theme and is not saved.
        /// </summary>
        private bool backgroundNonDefault;
        /// <summary>
        /// Same rule as the background flag, for the foreground colour.
        /// </summary>
        private bool foregroundNonDefault;
        private string title;
        private string url;
        private ICommand command;
        private string frontImageUrl;
        private Guid favoriteId;
        /// <summary>
        /// Starts as the current theme colour, so a tile created without a colour shows the theme
        /// default until one is assigned.
        /// </summary>
        private ThemeColor backgroundColor = AppSettings.Instance.Theme.TileFillColor;
        private ThemeColor foregroundColor = AppSettings.Instance.Theme.ForegroundColor;
        private HtmlAppInstallationManager htmlAppInstallationManager;

        public HtmlApp HtmlApp { get; set; }

        /// <summary>
        /// Defaults to a fresh GUID string; the id-taking constructor and FromXElement overwrite
        /// it.
        /// </summary>
        private string id = Guid.NewGuid().ToString();
        private double progress;
        private bool progressVisible;
        private TileDisplayModes displayModes;
        public DateTime AddedOn { get; private set; }

        public string Category { get; internal set; }

        public TileType TileType { get; set; }

        public string RegionId { get; set; }

        /// <summary>
        /// Shared by all instances and only changed through Interlocked.
        /// </summary>
        private static long instanceCounter;
        /// <summary>
        /// Interlocked.Increment is atomic, so concurrent constructions get distinct numbers: the
        /// first tile gets 1, the second 2, and so on.
        /// </summary>
        public long InstanceId = Interlocked.Increment(ref instanceCounter);

        /// <summary>
        /// Every other constructor chains here, so all tiles get the command, the AddedOn timestamp
        /// and the theme subscription.
        /// </summary>
        public Tile()
            : base(true)
        {
            htmlAppInstallationManager = new HtmlAppInstallationManager(this);
            // CanLaunch and Launch are the execute and can-execute callbacks; overriding them in a
            // subclass changes command behaviour.
            this.command = new ErrorHandlingCommand("Menu Tile", Launch, CanLaunch);
            // UTC creation time; FromXElement replaces it when a parsable AddedOn element is
            // present.
            this.AddedOn = DateTime.UtcNow;
            // Registers for ThemePropertyChangedMessage so default-coloured tiles recolour when
            // the theme changes.
            Dependency.Resolve<IMessenger>().Subscribe(this);
        }

        /// <summary>
        /// The background colour is applied only when non-null, so passing null keeps the theme
        /// default from the field initialiser.
        /// </summary>
        public Tile(string id, string title, string url, string frontImageUrl, ThemeColor backgroundColor = null, Guid favouriteId = default)
            : this()
        {
            htmlAppInstallationManager = new HtmlAppInstallationManager(this);
            this.id = id;
            this.title = title;
            this.url = url;
            this.frontImageUrl = frontImageUrl;
            if (backgroundColor != null)
            {
                this.backgroundColor = backgroundColor;
            }
            this.favoriteId = favouriteId;
        }

        /// <summary>
        /// Builds a tile from saved XML; see FromXElement for the accepted shapes and version
        /// rules.
        /// </summary>
        public Tile(XElement tileElement)
            : this()
        {
            htmlAppInstallationManager = new HtmlAppInstallationManager(this);
            AssertArg.IsNotNull(tileElement, nameof(tileElement));
            this.FromXElement(tileElement);
        }

        /// <summary>
        /// Always true here, so the command is always enabled unless a subclass overrides this.
        /// </summary>
        protected virtual bool CanLaunch(object arg)
        {
            return true;
        }

        /// <summary>
        /// Runs at the start of every launch, before any passcode check.
        /// </summary>
        public Action PreLaunchAction { get; set; }

        /// <summary>
        /// Runs only when Launch reaches its end; every early return (failed passcode, cancelled
        /// private browsing, missing remote app or URL) skips it.
        /// </summary>
        public Action PostLaunchAction { get; set; }

        /// <summary>
        /// A return at any gate ends the launch without navigation. The messenger publishes in the
        /// three branches are not awaited, so the post action can run before subscribers have
        /// handled them.
        /// </summary>
        protected virtual async void Launch(object arg)
        {
            // Copied to a local before the null check so the check and the call use the same
            // delegate.
            var preAction = this.PreLaunchAction;
            if (preAction != null)
            {
                SafeExecutor.ExecuteSafely(preAction);
            }

            // Either a correct passcode or a successful fingerprint lets the launch continue.
            if (requirePasscode)
            {
                var fingerprintService = Dependency.Resolve<IFingerprintService>();
                var passcodeService = Dependency.Resolve<IPasscodeService>();

                // With a usable, enabled fingerprint reader, the passcode dialog and the
                // fingerprint scan run at once and whichever finishes first decides the outcome.
                if (fingerprintService.CanAuthenticate && AppSettings.Instance.FingerprintReaderEnabled)
                {
                    var passcodeTask = passcodeService.RequestPasscodeFromUserAsync();
                    var fingerprintTask = fingerprintService.AuthenticateAsync();
                    // WhenAny never throws for a faulted task; the results are inspected
                    // afterwards.
                    await Task.WhenAny(passcodeTask, fingerprintTask);
                    // Checked first, so if both tasks are complete the passcode result decides and
                    // the fingerprint scan is cancelled.
                    if (passcodeTask.IsCompleted)
                    {
                        fingerprintService.CancelAuthenticate();
                        if (!passcodeTask.Result)
                        {
                            return;
                        }
                    }
                    else if (!(bool)fingerprintTask.Result)
                    {
                        // A failed fingerprint does not end the launch; the user can still type
                        // the passcode, so its task is awaited.
                        if (!await passcodeTask)
                        {
                            return;
                        }
                    }
                    else
                    {
                        // A successful fingerprint leaves the passcode dialog open, so it is
                        // dismissed here.
                        passcodeService.DismissPasscodeDialog();
                    }
                }
                else
                {
                    // No usable fingerprint reader: the passcode alone decides.
                    if (!await passcodeService.RequestPasscodeFromUserAsync())
                    {
                        return;
                    }
                }
            }

            var messenger = Dependency.Resolve<IMessenger>();
            // The request is awaited so subscribers can set Cancel before the code checks it.
            if (openInPrivateBrowsingMode)
            {
                PrivateBrowsingRequest request = new PrivateBrowsingRequest(this);
                await messenger.PublishAsync(request);
                if (request.Cancel)
                {
                    return;
                }
            }


            HtmlApp htmlApp = this.HtmlApp;

            // Remote applications take priority over HtmlApp: a remote tile never reaches the HTML
            // app branch even if HtmlApp is set.
            if (this.TileType == TileType.RemoteApplication)
            {
                IEnterpriseService enterpriseService = Dependency.Resolve<IEnterpriseService>();
                // The remote application is looked up by this tile's Id; a result that is not an
                // IRemoteWebApplication counts as missing.
                IRemoteWebApplication remoteApp = await enterpriseService.GetRemoteApplicationWithTileIdAsync(this.Id) as IRemoteWebApplication;
                if (remoteApp == null)
                {
                    var logger = Dependency.Resolve<ILog>();
                    logger.Warn("Tile: Unable to locate RemoteApplication object.");
                    if (Debugger.IsAttached)
                    {
                        Debugger.Break();
                    }
                    return;
                }
                // A remote app with no start URL ends the launch without navigating or publishing.
                if (string.IsNullOrEmpty(remoteApp.StartUrl))
                {
                    return;
                }
                var enterpriseExtension = new EnterpriseExtension(remoteApp);
                // Unlike the other branches, this opens a new tab if available and attaches an
                // EnterpriseExtension built from the remote app.
                NavigateCommandArgs args = new NavigateCommandArgs(
                                remoteApp.StartUrl,
                                TabMode.NewIfAvailable,
                                focusTab: true,
                                navigationOptions: NavigationOptions.SaveHistory,
                                browserExtension: enterpriseExtension,
                                requestOrigin: NavigateRequestOrigin.Internal);
                // After navigation, the tile-action event and a request to collapse the launchpad
                // follow.
                messenger.PublishAsync(args);
                messenger.PublishAsync(new TilePerformedActionEventArgs(this, this));
                messenger.PublishAsync(new ChangeVisibilityRequest<LaunchpadViewModel>(this, ViewVisibility.Collapsed));
            }
            else if (htmlApp != null)
            {
                // An installed app opens from local storage; an app that is not installed is
                // downloaded and installed instead, with no navigation.
                if (htmlApp.Installed)
                {
                    if (string.IsNullOrEmpty(this.url))
                    {
                        return;
                    }
                    // The tile URL must start with this scheme (case-insensitive); otherwise the
                    // launch stops.
                    string urlScheme = WellKnownUrls.IsolatedStorageScheme;
                    if (!this.url.StartsWith(urlScheme, StringComparison.OrdinalIgnoreCase))
                    {
                        if (Debugger.IsAttached)
                        {
                            Debugger.Break();
                        }
                        return;
                    }
                    // Strips the scheme prefix and appends the remaining path to a fixed local
                    // base. Example: scheme followed by apps/demo/index.html yields the base
                    // followed by apps/demo/index.html.
                    var url = "http://127.0.0.1:8888/" + this.url.Substring(urlScheme.Length);
                    NavigateCommandArgs args = new NavigateCommandArgs(
                                url,
                                TabMode.Existing,
                                focusTab: true,
                                navigationOptions: NavigationOptions.SaveHistory,
                                browserExtension: null,
                                requestOrigin: NavigateRequestOrigin.Internal);
                    messenger.PublishAsync(args);
                    messenger.PublishAsync(new TilePerformedActionEventArgs(this, this));
                    // Installed HTML apps also request full-screen mode and send an analytics
                    // event carrying the tile URL.
                    messenger.PublishAsync(new FullScreenRequest(this, FullScreenRequest.ScreenMode.FullScreen));
                    Dependency.Resolve<IAnalyticsService>().SendEvent("HtmlApps", "Launched from launch pad", this.url);
                }
                else
                {
                    // Recreated if missing; the private setter raises change notification so
                    // bindings see the new manager.
                    var appMgr = this.HtmlAppInstallationManager;
                    if (appMgr == null)
                    {
                        appMgr = new HtmlAppInstallationManager(this);
                        this.HtmlAppInstallationManager = appMgr;
                    }
                    // Progress and ProgressVisible on this tile are public and settable, so the
                    // installation manager, which gets the tile, can report through them.
                    appMgr.DownloadAndInstallApp(htmlApp);
                }
            }
            else
            {
                // Plain tiles navigate in the existing tab; an empty URL ends the launch silently.
                if (string.IsNullOrEmpty(this.url))
                {
                    return;
                }
                NavigateCommandArgs args = new NavigateCommandArgs(
                            this.url,
                            TabMode.Existing,
                            focusTab: true,
                            navigationOptions: NavigationOptions.SaveHistory,
                            browserExtension: null,
                            requestOrigin: NavigateRequestOrigin.Internal);
                messenger.PublishAsync(args);
                messenger.PublishAsync(new TilePerformedActionEventArgs(this, this));
            }

            var postAction = this.PostLaunchAction;
            if (postAction != null)
            {
                SafeExecutor.ExecuteSafely(postAction);
            }
        }

        public ThemeColor BackgroundColor
        {
            get
            {
                return backgroundColor;
            }
            set
            {
                // Only a real change marks the colour as explicit; assigning the value already
                // held leaves the tile following the theme.
                if (Set(ref backgroundColor, value) == AssignmentResult.Success)
                {
                    backgroundNonDefault = true;
                }
            }
        }

        public ThemeColor ForegroundColor
        {
            get { return foregroundColor; }
            set
            {
                // Same rule as BackgroundColor.
                if (Set(ref foregroundColor, value) == AssignmentResult.Success)
                {
                    foregroundNonDefault = true;
                }
            }
        }

        public string Title
        {
            get { return title; }
            set { Set(ref title, value); }
        }

        public string Url
        {
            get { return url; }
            set { Set(ref url, value); }
        }

        public ICommand Command
        {
            get { return command; }
            set { Set(ref command, value); }
        }

        public string Id
        {
            get { return id; }
            set { Set(ref id, value); }
        }

        public string FrontImageUrl
        {
            get { return frontImageUrl; }
            set { Set(ref frontImageUrl, value); }
        }

        public Guid FavoriteId
        {
            get { return favoriteId; }
            set { Set(ref favoriteId, value); }
        }


        public HtmlAppInstallationManager HtmlAppInstallationManager
        {
            get { return this.htmlAppInstallationManager; }
            private set { this.Set(ref this.htmlAppInstallationManager, value); }
        }

        public double Progress
        {
            get { return progress; }
            set { Set(ref progress, value); }
        }

        public bool ProgressVisible
        {
            get { return progressVisible; }
            set { Set(ref progressVisible, value); }
        }

        /// <summary>
        /// Accepts either an element containing a Tile child or the Tile element itself. Fields are
        /// mostly written directly, so no change notifications are raised for them.
        /// </summary>
        public void FromXElement(XElement element)
        {
            AssertArg.IsNotNull(element, nameof(element));

            var root = element.Element(XmlNames.Root);
            if (root == null)
            {
                root = element;
            }

            // The explicit int conversion throws if ClassVersion is missing, so every accepted
            // element must carry it.
            int classVersion = (int)root.Element(XmlNames.ClassVersion);

            var foregroundColorElement = root.Element(XmlNames.ForegroundColor);
            if (foregroundColorElement != null)
            {
                // The flag is set again after the setter because the setter marks it only when the
                // colour differs; a loaded colour equal to the theme default must still count as
                // explicit.
                this.ForegroundColor = new ThemeColor(foregroundColorElement);
                foregroundNonDefault = true;
            }
            var backgroundColorElement = root.Element(XmlNames.BackgroundColor);
            if (backgroundColorElement != null)
            {
                this.BackgroundColor = new ThemeColor(backgroundColorElement);
                backgroundNonDefault = true;
            }
            // Missing elements give null here, which replaces any existing value.
            this.title = (string)root.Element(XmlNames.Title);
            this.url = (string)root.Element(XmlNames.Url);
            this.id = (string)root.Element(XmlNames.Id);
            var frontImageElement = root.Element(XmlNames.FrontImageUrl);
            if (frontImageElement != null)
            {
                this.frontImageUrl = (string)frontImageElement;
            }
            var favoriteIdElement = root.Element(XmlNames.FavoriteId);
            if (favoriteIdElement != null)
            {
                favoriteId = (Guid)favoriteIdElement;
            }
            var addedOn = root.Element(XmlNames.AddedOn);
            if (addedOn != null)
            {
                string value = (string)addedOn;
                DateTime date;
                // An empty or unparsable AddedOn keeps the construction-time timestamp.
                if (!string.IsNullOrWhiteSpace(value) && DateTime.TryParse(value, out date))
                {
                    this.AddedOn = date;
                }
            }
            // Saved tiles always contain Category, so a null Category round-trips as an empty
            // string.
            this.Category = (string)root.Element(XmlNames.Category);

            this.RegionId = (string)root.Element(XmlNames.RegionId);

            // TileType exists from version 2; older data keeps the default TileType.
            if (classVersion > 1)
            {
                this.AssignIfElementNotNull(root, XmlNames.TileType, e =>
                {
                    var value = e.Value;
                    if (!string.IsNullOrWhiteSpace(value))
                    {
                        // Enum.Parse is case-sensitive and throws on a name that is not a TileType
                        // member.
                        this.TileType = (TileType)Enum.Parse(typeof(TileType), value);
                    }
                });
            }

            // These three flags exist from version 3; older data keeps ShowImage true and the
            // other two false.
            if (classVersion >= 3)
            {
                this.AssignIfElementNotNull(root, XmlNames.ShowImage, e =>
                {
                    this.ShowImage = (bool)e;
                });

                this.AssignIfElementNotNull(root, XmlNames.OpenInPrivateBrowsingMode, e =>
                {
                    this.OpenInPrivateBrowsingMode = (bool)e;
                });

                this.AssignIfElementNotNull(root, XmlNames.RequirePasscode, e =>
                {
                    this.RequirePasscode = (bool)e;
                });
            }
        }

        /// <summary>
        /// Runs the action only when the named child exists, so absent elements leave current
        /// values unchanged.
        /// </summary>
        private void AssignIfElementNotNull(XElement rootElement, string elementName, Action<XElement> assignAction)
        {
            var element = rootElement.Element(elementName);
            if (element != null)
            {
                assignAction.Invoke(element);
            }
        }

        /// <summary>
        /// Always writes the current classVersion, so a tile loaded from older data is saved in the
        /// newer layout.
        /// </summary>
        public XElement ToXElement()
        {
            XElement rootElement = new XElement(XmlNames.Root,
                new XElement(XmlNames.ClassVersion, classVersion)
            );
            // Theme-following colours are left out, so on reload they return to whatever the theme
            // is then.
            if (this.backgroundColor != null && this.backgroundNonDefault)
            {
                var backgroundColorElement = this.backgroundColor.ToXElement();
                rootElement.Add(new XElement(XmlNames.BackgroundColor, backgroundColorElement));
            }

            if (this.foregroundColor != null && this.foregroundNonDefault)
            {
                var foregroundColorElement = this.foregroundColor.ToXElement();
                rootElement.Add(new XElement(XmlNames.ForegroundColor, foregroundColorElement));
            }
            AddIfNotNull(rootElement, XmlNames.Title, ref this.title);
            AddIfNotNull(rootElement, XmlNames.Url, ref this.url);
            AddIfNotNull(rootElement, XmlNames.Id, ref this.id);
            AddIfNotNull(rootElement, XmlNames.FrontImageUrl, ref this.frontImageUrl);
            if (favoriteId != Guid.Empty)
            {
                rootElement.Add(new XElement(XmlNames.FavoriteId, favoriteId));
            }
            // Category, TileType, RegionId and the three flags are always written, unlike the
            // fields that AddIfNotNull skips.
            rootElement.Add(new XElement(XmlNames.Category, Category));
            // If formatting fails, the element is omitted and a later load keeps that tile's
            // construction time.
            try
            {
                string addedOn = this.AddedOn.ToString("o");
                rootElement.Add(new XElement(XmlNames.AddedOn, addedOn));
            }
            catch (ArgumentOutOfRangeException ex)
            {
                var logger = Dependency.Resolve<ILog>();
                logger.Warn("Can't convert added on to string value.", ex);
            }

            // The enum is stored by name, matching the Enum.Parse in FromXElement.
            rootElement.Add(new XElement(XmlNames.TileType, this.TileType));
            rootElement.Add(new XElement(XmlNames.RegionId, this.RegionId));

            rootElement.Add(new XElement(XmlNames.OpenInPrivateBrowsingMode, this.OpenInPrivateBrowsingMode));
            rootElement.Add(new XElement(XmlNames.RequirePasscode, this.RequirePasscode));
            rootElement.Add(new XElement(XmlNames.ShowImage, this.ShowImage));

            return rootElement;
        }

        /// <summary>
        /// Null, empty and whitespace-only values are all skipped, so a whitespace title is not
        /// saved and reloads as null.
        /// </summary>
        private void AddIfNotNull(XElement element, string elementName, ref string fieldValue)
        {
            if (!string.IsNullOrWhiteSpace(fieldValue))
            {
                element.Add(new XElement(elementName, fieldValue));
            }
        }

        /// <summary>
        /// Ignores colours that were set explicitly; the payload names which theme property
        /// changed.
        /// </summary>
        Task IMessageSubscriber<ThemePropertyChangedMessage>.ReceiveMessageAsync(ThemePropertyChangedMessage message)
        {
            // The field is written directly, bypassing Set, so the non-default flag stays false
            // and the property change is raised by hand.
            if (!this.backgroundNonDefault && message.Payload == "TileFillColor")
            {
                this.backgroundColor = AppSettings.Instance.Theme.TileFillColor;
                this.OnPropertyChanged(nameof(this.BackgroundColor));
            }
            if (!this.foregroundNonDefault && message.Payload == "ForegroundColor")
            {
                this.foregroundColor = AppSettings.Instance.Theme.ForegroundColor;
                this.OnPropertyChanged(nameof(this.ForegroundColor));
            }
            return Task.CompletedTask;
        }

        public TileDisplayModes DisplayModes
        {
            get { return this.displayModes; }
            set { this.Set(ref this.displayModes, value); }
        }

        private bool requirePasscode;
        public bool RequirePasscode
        {
            get { return this.requirePasscode; }
            set { this.Set(ref this.requirePasscode, value); }
        }

        private bool openInPrivateBrowsingMode;

        public bool OpenInPrivateBrowsingMode
        {
            get { return this.openInPrivateBrowsingMode; }
            set { this.Set(ref this.openInPrivateBrowsingMode, value); }
        }
        private bool showImage = true;

        public bool ShowImage
        {
            get { return this.showImage; }
            set { this.Set(ref this.showImage, value); }
        }

        /// <summary>
        /// The getter always returns true and the setter ignores its value.
        /// </summary>
        public bool FrontImageIsScreenShot
        {
            get { return true; }
            set { }
        }

        /// <summary>
        /// Copies through the target's setters. Category, TileType, AddedOn, HtmlApp and Command
        /// are not copied.
        /// </summary>
        public void CopyValuesToTile(ITile tile)
        {
            tile.Id = this.id;
            tile.BackgroundColor = this.backgroundColor;
            tile.DisplayModes = this.displayModes;
            tile.FavoriteId = this.favoriteId;
            tile.ForegroundColor = this.foregroundColor;
            tile.FrontImageUrl = this.frontImageUrl;
            tile.OpenInPrivateBrowsingMode = this.openInPrivateBrowsingMode;
            tile.RequirePasscode = this.requirePasscode;
            tile.RegionId = this.RegionId;
            tile.ShowImage = this.showImage;
            tile.Title = this.title;
            tile.Url = this.url;
        }
    }


    /// <summary>
    /// Published after a successful navigation launch, with the tile as both sender and payload.
    /// </summary>
    class TilePerformedActionEventArgs : MessageBase<ITile>
    {
        public TilePerformedActionEventArgs(object sender, ITile payload) : base(sender, payload)
        {
        }
    }
}

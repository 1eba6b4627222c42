/*
 * Backs the options tab. On the first load it takes the grouped user options from the resolved
 * IUserOptionsService and wraps each category in a GroupedList. It then builds one
 * OptionsTabViewModel per group, with an icon chosen from the category key. Options are written
 * back by calling Save on every option reader/writer: on navigating away, on losing focus, on
 * suspending or closing while active, on unload, and after a theme color is picked. Incoming
 * messages refresh commands, reload a single option, re-read titles or rebuild everything. The
 * same instance also hosts the color pickers, the hub background image chooser and the
 * administrator sign-in and sign-out commands.
 */
using Android.Graphics;
using Calcium;
using Calcium.ApplicationModel;
using Calcium.Collections;
using Calcium.Concurrency;
using Calcium.LauncherModel.Launchers;
using Calcium.Logging;
using Calcium.Messaging;
using Calcium.Navigation;
using Calcium.Reflection;
using Calcium.Services;
using Calcium.SettingsModel;
using Calcium.UIModel.Input;
using Calcium.UserOptionsModel;
using Lanrabex.Browser;
using Lanrabex.Browser.ApplicationModel;
using Lanrabex.Browser.BrowserModel;
using Lanrabex.Browser.Controls;
using Lanrabex.Browser.Enterprise;
using Lanrabex.Browser.Favourites;
using Lanrabex.Browser.Resources;
using Lanrabex.Browser.Theming;
using Lanrabex.Browser.Views.Options;
using Lanrabex.UI;
using Lanrabex.UI.Xaml;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Lanrabex.Browser.Views
{
    /// <summary>
    /// Settings is a view model for the User options.
    /// </summary>
    public class OptionsViewModel : TabViewModel, IOptionsUtility, IPivotItem, ILoadable, IMessageSubscriber<OptionsChangedMessage>, IMessageSubscriber<IncrementalLoadingMessage>
    {
        /// <summary>
        /// Process-wide guard, set by the first construction and never cleared in this class, so
        /// any later construction throws.
        /// </summary>
        private static bool instanceCreated;

        /// <summary>
        /// The title is passed as a delegate that reads AppResources, so the base reads the text
        /// when it needs it rather than receiving a fixed string here.
        /// </summary>
        public OptionsViewModel()
            : base(() => AppResources.Page_Options_Title)
        {
            if (instanceCreated)
            {
                throw new Exception("Only one instance of OptionsViewModel is allowed.");
            }

            instanceCreated = true;
            ViewType = typeof(IOptionsView);

            IconProvider = new IconProvider() { IconSymbol = MaterialIconCharacters.Options };

            // Hooking NavigatingFrom makes leaving the page persist pending option edits without
            // the view calling SaveOptions itself.
            NavigatingFrom += HandleNavigatingFrom;

            chooseHubBackgroundImageCommand = new ErrorHandlingCommand("Choose Hub Background Image", ChooseHubBackgroundImage);
            // The visibility delegates call IsSignInAsAdministratorVisible and
            // IsSignOutAsAdministratorVisible, both of which return false, so these commands
            // report themselves as not visible.
            signInAsAdministratorCommand = new ErrorHandlingCommand("Sign-in as Administrator", SignInAsAdministrator)
            {
                IsVisibleFunc = (arg) => IsSignInAsAdministratorVisible(arg),
            };
            signOutAsAdministratorCommand = new ErrorHandlingCommand("Sign-out as Administrator", SignOutAsAdministrator)
            {
                IsVisibleFunc = (arg) => IsSignOutAsAdministratorVisible(arg),
            };
        }


        #region General
        /// <summary>
        /// True while LoadOptionsAsync is building groups. HandleMobilizerOptionChanged returns
        /// early while it is set, so mobilizer setters raised during a load do not write a mode
        /// back into the options.
        /// </summary>
        private bool loadingOptions;
        /// <summary>
        /// Guards Load and Unload so each acts once per loaded/unloaded transition.
        /// </summary>
        private bool optionsLoaded;
        /// <summary>
        /// Null until the first LoadOptionsAsync. Every method that walks the groupings checks this
        /// field first and does nothing while it is null.
        /// </summary>
        private IUserOptionGroupings userOptionGroupings;

        /// <summary>
        /// ChooseBackgroundImage is invoked via the MVVM binding convention in order to open the image picker to choose a hub background image.
        /// </summary>
        public void ChooseBackgroundImage()
        {
            // The command's argument is not read by ChooseHubBackgroundImage, so null is enough
            // when the call comes from the view binding.
            ChooseHubBackgroundImage(null);
        }

        protected override async void UponUIFocussed()
        {
            base.UponUIFocussed();

            // Because this override is async void, the base cannot await the load, and focus
            // handling carries on while options are still loading.
            await Load();
        }

        /// <summary>
        /// Makes both administrator commands re-query their state after an authentication change.
        /// Exceptions are logged rather than rethrown, because callers include message handlers and
        /// the end of sign-in and sign-out.
        /// </summary>
        private void RefreshCommands()
        {
            try
            {
                signInAsAdministratorCommand.RaiseCanExecuteChanged();
                signOutAsAdministratorCommand.RaiseCanExecuteChanged();
            }
            catch (Exception ex)
            {
                Log.Error("OptionsViewModel: Problem during RefreshCommands.", ex);
            }
        }

        public async Task Load()
        {
            if (optionsLoaded)
            {
                return;
            }

            // The flag is set before awaiting, so a second Load issued during the first load's
            // yields returns at once instead of building the groups twice.
            optionsLoaded = true;

            await LoadOptionsAsync();
        }

        public async Task Unload()
        {
            if (!optionsLoaded)
            {
                return;
            }

            // Clearing the flag lets the next Load rebuild the groups from the service.
            optionsLoaded = false;

            await UnloadOptions();
        }

        private void HandleNavigatingFrom(object sender, NavigatingFromEventArgs e)
        {
            // SafeExecutor keeps an exception thrown by an option's Save from escaping into the
            // navigation event.
            SafeExecutor.ExecuteSafely(() => SaveOptions());
        }

        protected override void UponUIFocusLost()
        {
            base.UponUIFocusLost();

            SafeExecutor.ExecuteSafely(() => SaveOptions());
        }

        protected override void UponApplicationLifeCycleStateChange(ApplicationLifeCycleMessage message)
        {
            if (message.State == ApplicationLifeCycleState.Suspending || message.State == ApplicationLifeCycleState.Closing)
            {
                // Saves only when this tab and its tab host are both active. Unlike the other save
                // paths, this call is not wrapped in SafeExecutor.
                if (Active && TabHostActive)
                {                    
                    SaveOptions();
                }
            }
        }

        /// <summary>
        /// Refreshes, with the argument true, every reader/writer whose SettingKey matches. It does
        /// not stop at the first match, so duplicate keys in several groups are all refreshed.
        /// </summary>
        private async Task ReloadOptionAsync(string settingsKey)
        {
            if (userOptionGroupings == null)
            {
                return;
            }

            foreach (var group in UserOptionGroupings)
            {
                foreach (var userOption in group)
                {
                    if (userOption.UserOption.SettingKey == settingsKey)
                    {
                        await userOption.Refresh(true);
                    }                    
                }
            }
        }

        private async Task LoadOptionsAsync()
        {
            try
            {
                // Set before the yields so that mobilizer setters triggered by bindings during the
                // rebuild are ignored.
                loadingOptions = true;

                // Yield before loading options. Page-related animations may
                // need visual thread access and can appear to stutter if 
                // performed in the foreground thread.

                await Task.Yield();

                // Busy is raised only after the first yield and is always cleared in the finally
                // block, even when building the groups throws.
                Busy = true;

                // Force current thread/context to change otherwise LoadAsync
                // will run on same thread (i.e. foreground thread) and we don't
                // want that to occur.

                await Task.Yield();

                // The service is resolved on every call, so a rebuild after an
                // OptionsChangedMessage picks up the service's current groupings.
                var userOptionService = Dependency.Resolve<IUserOptionsService>();
                var userOptionsGroupings = userOptionService.UserOptionGroupings;

                // Assigned through the property so change notification fires before the groups are
                // wrapped below.
                UserOptionGroupings = userOptionsGroupings;

                if (!userOptionsGroupings.Any())
                {
                    Log.Warn("It looks like an exception was raised in AppSettings.ConfigureUserOptionsSafelyAsync because no options have been collected.");

                    // This might caused by a previous exception during CollectUserOptions
                    // but since our AppSettings.ConfigureUserOptionsSafelyAsync method ignores
                    // all exceptions we break here so create issues can be inspected.

                    if (Debugger.IsAttached)
                    {
                        Debugger.Break();
                    }
                }

                // A new list is built and then swapped in whole, so bindings never observe a
                // half-filled UserOptionGroups.
                List<GroupedList<IUserOptionReaderWriter>> groups = new List<GroupedList<IUserOptionReaderWriter>>();

                foreach (IGrouping<IOptionCategory, IUserOptionReaderWriter> optionCategory in userOptionsGroupings)
                {
                    IOptionCategory category = optionCategory.Key;

                    // The title is captured as a delegate over category.Title, so
                    // RaiseOnTitlePropertyChanged in the culture handler can make headers re-read
                    // it.
                    var grouping = new GroupedList<IUserOptionReaderWriter>(
                        category.Id,
                        optionCategory,
                        () => category.Title);

                    // Pre-increments the shared static counter. If the counter stands at 5, three
                    // categories receive ListIds 6, 7 and 8, and the counter is left at 8, so ids
                    // keep rising across rebuilds.
                    grouping.ListId = ++TreeNodeBase.ListIdCounter;

                    groups.Add(grouping);
                }

                UserOptionGroups = groups;
                // LoadTabs reads the groups field, so it must run after UserOptionGroups has been
                // assigned.
                LoadTabs();

                loadingOptions = false;
            }

            finally
            {
                Busy = false;
            }
        }

        private Task UnloadOptions()
        {
            // Unloading is a synchronous save wrapped in an already completed task. Save
            // exceptions are contained by SafeExecutor.
            SafeExecutor.ExecuteSafely(() => SaveOptions());

            return Task.CompletedTask;
        }

        /// <summary>
        /// Maps the two mobilizer booleans onto the first option whose template is "MobilizerMode",
        /// then stops. Enabled with images gives EnabledWithImages, enabled without images gives
        /// EnabledWithoutImages, and disabled gives Disabled whatever MobilizerShowImages holds.
        /// </summary>
        private void HandleMobilizerOptionChanged()
        {
            if (loadingOptions || userOptionGroupings == null)
            {
                return;
            }

            foreach (var group in UserOptionGroupings)
            {
                foreach (var userOption in group)
                {
                    if (userOption.UserOption.TemplateName == "MobilizerMode")
                    {
                        // The cast requires that option's reader/writer to be a
                        // UserOptionReaderWriter<MobilizerMode>. Any other type throws
                        // InvalidCastException out of the property setter.
                        UserOptionReaderWriter<MobilizerMode> readerWriter = (UserOptionReaderWriter<MobilizerMode>)userOption;

                        if (mobilizerEnabled)
                        {
                            if (mobilizerShowImages)
                            {
                                readerWriter.Setting = MobilizerMode.EnabledWithImages;
                            }
                            else
                            {
                                readerWriter.Setting = MobilizerMode.EnabledWithoutImages;
                            }
                        }
                        else
                        {
                            readerWriter.Setting = MobilizerMode.Disabled;
                        }

                        return;
                    }
                }
            }
        }

        #endregion

        #region General Propeties

        private IUserOptionGroupings UserOptionGroupings
        {
            get
            {
                return userOptionGroupings;
            }

            set
            {
                Set(ref userOptionGroupings, value);
            }
        }

        /// <summary>
        /// Starts as an empty list so bindings have a non-null source before the first load.
        /// </summary>
        private List<GroupedList<IUserOptionReaderWriter>> groups = new List<GroupedList<IUserOptionReaderWriter>>();

        public List<GroupedList<IUserOptionReaderWriter>> UserOptionGroups
        {
            get
            {
                return groups;
            }

            private set 
            {
                Set(ref groups, value);
            }
        }

        /// <summary>
        /// Queues a refresh only when some option uses the "Language" template, and returns after
        /// the first one, so at most one refresh is queued per call. DisplayContent is set to true
        /// even when no such option exists.
        /// </summary>
        public void RefreshLanguage()
        {
            if (userOptionGroupings == null)
            {
                return;
            }

            DisplayContent = true;

            foreach (var group in UserOptionGroupings)
            {
                foreach (var userOption in group)
                {
                    if (userOption.UserOption.TemplateName == "Language")
                    {
                        // The refresh is queued through two nested BeginInvoke calls, so it runs
                        // on a later dispatcher pass than a single BeginInvoke queued at the same
                        // moment.
                        BeginInvoke(() =>
                        {
                            BeginInvoke(() =>
                            {
                                try
                                {
                                    UserOptionGroupings.Refresh();
                                }
                                catch (Exception ex)
                                {
                                    Log.Error("Exception raised calling UserOptionGroupings.Refresh()", ex);
                                }
                            });
                        });

                        return;
                    }                    
                }
            }
        }

        /// <summary>
        /// Same deferred, double-queued refresh as RefreshLanguage but with no template filter.
        /// Refresh exceptions are logged, not thrown.
        /// </summary>
        public void RefreshSafely()
        {
            if (userOptionGroupings == null)
            {
                return;
            }

            DisplayContent = true;

            BeginInvoke(() =>
            {
                BeginInvoke(() =>
                {
                    try
                    {
                        UserOptionGroupings.Refresh();
                    }
                    catch (Exception ex)
                    {
                        Log.Error("Exception raised calling UserOptionGroupings.Refresh()", ex);
                    }
                });
            });
        }

        public void SaveOptions()
        {
            SaveOptionsCore();
        }

        public void SaveOptionsAndRefresh()
        {
            SaveOptionsCore();
        }

        /// <summary>
        /// Calls Save on every reader/writer in every group. Before the first load there are no
        /// groupings and it returns without saving.
        /// </summary>
        private void SaveOptionsCore()
        {
            if (userOptionGroupings == null)
            {
                return;
            }

            foreach (var group in UserOptionGroupings)
            {
                foreach (var userOption in group)
                {
                    userOption.Save();
                }
            }
        }
        #endregion

        /// <summary>
        /// Built once per instance from the WebsitePreference enum values and exposed unchanged.
        /// </summary>
        private readonly IEnumerable<WebsitePreference> websitePreferences = EnumToListConverter.CreateEnumValueList<WebsitePreference>();

        public IEnumerable<WebsitePreference> WebsitePreferences
        {
            get
            {
                return this.websitePreferences;
            }
        }

        public bool MobilizerModeVisible
        {
            get
            {
                return true;
            }
        }

        public override async Task ReceiveMessageAsync(SettingChangeEventArgs message)
        {
            await base.ReceiveMessageAsync(message);

            // MobilizerModeVisible always returns true, so raising its change here only makes
            // bindings re-read that same value.
            if (message.SettingName == nameof(AppSettings.AddInsPurchased))
            {
                OnPropertyChanged(nameof(MobilizerModeVisible));
            }
            else if (message.SettingName == nameof(AppSettings.EnterpriseSettings.UserAuthenticatedWithConfigurationPassword))
            {
                RefreshCommands();
            }
            else if (message.SettingName == nameof(AppSettings.EnterpriseSettings.OverrideVendorConfiguration))
            {
                // The reload is started without being awaited, so this handler completes before
                // the option has finished refreshing.
                ReloadOptionAsync(nameof(AppSettings.EnterpriseSettings.OverrideVendorConfiguration)).ConfigureAwait(false);
            }
        }

        public override Task ReceiveMessageAsync(UICultureChangeMessage message)
        {
            RefreshLanguage();

            // Raising the title change on each group makes headers re-evaluate category.Title
            // under the new culture.
            if (groups != null)
            {
                foreach (var group in groups)
                {
                    group.RaiseOnTitlePropertyChanged();
                }
            }

            return base.ReceiveMessageAsync(message);
        }

        #region View related methods

        /// <summary>
        /// HandleLoaded can be used to determine if the view has been loaded already.
        /// </summary>
        public void HandleLoaded()
        {
            // Only the first call changes state; later calls return immediately.
            if (loaded)
            {
                return;
            }

            loaded = true;
        }

        public void HandleLoading()
        {
            DisplayContent = true;
        }

        public void HandleUnloading()
        {
        }

        public void HandleUnloaded()
        {
        }

        #endregion

        #region View Bindings

        /// <summary>
        /// Defaults to true, and the shown code only ever sets it to true.
        /// </summary>
        private bool displayContent = true;

        public bool DisplayContent
        {
            get
            {
                return displayContent;
            }

            private set 
            {
                Set(ref displayContent, value);
            }
        }

        private bool loaded;
        private bool mobilizerEnabled;

        /// <summary>
        /// Turning the mobilizer off also resets MobilizerShowImages to true and raises its change.
        /// This goes through the field rather than the property, so HandleMobilizerOptionChanged
        /// runs once, at the end of the setter. Re-enabling afterwards gives EnabledWithImages
        /// unless images are switched off again.
        /// </summary>
        public bool MobilizerEnabled
        {
            get
            {
                return mobilizerEnabled;
            }

            set
            {
                Set(ref mobilizerEnabled, value);

                if (!mobilizerEnabled)
                {
                    mobilizerShowImages = true;
                    OnPropertyChanged(nameof(MobilizerShowImages));
                }

                HandleMobilizerOptionChanged();
            }
        }

        private bool mobilizerShowImages = true;

        public bool MobilizerShowImages
        {
            get
            {
                return mobilizerShowImages;
            }

            set
            {
                Set(ref mobilizerShowImages, value);

                // Runs even while the mobilizer is disabled. In that case the mapping still writes
                // Disabled, because MobilizerEnabled decides first.
                HandleMobilizerOptionChanged();
            }
        }

        private readonly ErrorHandlingCommand chooseHubBackgroundImageCommand;

        public ICommand ChooseHubBackgroundImageCommand
        {
            get 
            {
                return this.chooseHubBackgroundImageCommand;
            }
        }

        /// <summary>
        /// These three paths nest, and the completed handler creates them parent first, since each
        /// CreateDirectory call here targets a single level.
        /// </summary>
        private string themesDir = "Themes";
        private string userThemesDir = "Themes/User";
        private string hubBackgroundImageDir = "Themes/User/HubBackgroundImages";
        /// <summary>
        /// Resolved once at construction and reused, which is why the Completed handler is detached
        /// before it is attached again.
        /// </summary>
        private readonly IPhotoLauncher photoChooserLauncher = Dependency.Resolve<IPhotoLauncher>();

        private void ChooseHubBackgroundImage(object arg)
        {
            // Requests a 1024 by 800 image. The completed handler still rescales, because the
            // returned size is not relied on.
            photoChooserLauncher.PixelHeight = 800;
            photoChooserLauncher.PixelWidth = 1024;
            // The handler is removed before it is added, so choosing an image twice raises the
            // completed handler once.
            photoChooserLauncher.Completed -= HandlePhotoChooserLauncherCompleted;
            photoChooserLauncher.Completed += HandlePhotoChooserLauncherCompleted;
            photoChooserLauncher.Show();
        }

        /// <remarks>This code is currently disabled in the app pages xaml and unused</remarks>
        private async void HandlePhotoChooserLauncherCompleted(object sender, IPhotoResult e)
        {
            // Every failure after the chooser returns is logged here, so an async void handler
            // does not throw back into the launcher.
            try
            {
                if (e.LauncherResult == LauncherResult.OK)
                {
                    using (var isoStoreFile = IsolatedStorageFile.GetUserStoreForApplication())
                    {
                        if (!isoStoreFile.DirectoryExists(themesDir))
                        {
                            isoStoreFile.CreateDirectory(themesDir);
                        }

                        if (!isoStoreFile.DirectoryExists(userThemesDir))
                        {
                            isoStoreFile.CreateDirectory(userThemesDir);
                        }

                        if (!isoStoreFile.DirectoryExists(hubBackgroundImageDir))
                        {
                            isoStoreFile.CreateDirectory(hubBackgroundImageDir);
                        }

                        // The scaled copy keeps the chosen file's base name with a .jpg extension.
                        // A chosen "beach.png" is saved as
                        // "Themes/User/HubBackgroundImages/beach.jpg", while the raw stream always
                        // goes to Original.jpg and replaces it each time.
                        string originalFileNameWithoutExtension = System.IO.Path.GetFileNameWithoutExtension(e.OriginalFileName);
                        string pathToSaveFile = hubBackgroundImageDir + "/" + originalFileNameWithoutExtension + ".jpg";
                        string originalPath = hubBackgroundImageDir + "/Original.jpg";

                        using (Bitmap originalBitmap = BitmapFactory.DecodeStream(e.ChosenPhoto))
                        {
                            var width = originalBitmap.Width;
                            var height = originalBitmap.Height;
                            double scaledWidth;
                            double scaledHeight;

                            // Two devices do not observe the requested image dimensions
                            // so we need to resize images selected in the photo chooser.

                            var usableScreenSize = ScreenUtility.GetUsableScreenSize();
                            // The bound is the larger usable screen side, raised to at least 800.
                            // A 480 by 640 screen gives 800, and a 720 by 1280 screen gives 1280.
                            var largestScreenDimension = Math.Max(usableScreenSize.Width, usableScreenSize.Height);

                            if (largestScreenDimension < 800)
                            {
                                largestScreenDimension = 800;
                            }

                            // Scales only when either side exceeds the bound. A 3000 by 2000 photo
                            // on a 1280 bound goes to ScalingTool with a 1280 by 1280 limit, while
                            // a 640 by 480 photo keeps its size.
                            if (width > largestScreenDimension || height > largestScreenDimension)
                            {
                                ScalingTool.ScaleAndConstrainProportions(width, height, largestScreenDimension, largestScreenDimension, out scaledWidth, out scaledHeight);
                            }
                            else
                            {
                                scaledWidth = width;
                                scaledHeight = height;
                            }

                            // The double sizes are truncated to int, and the final argument
                            // requests filtered scaling.
                            using (var scaledBitmap = Bitmap.CreateScaledBitmap(originalBitmap, (int)scaledWidth, (int)scaledHeight, true))
                            {
                                try
                                {
                                    using (var scaledStream = new IsolatedStorageFileStream(pathToSaveFile, FileMode.Create, isoStoreFile))
                                    {
                                        // The JPEG is written at quality 100 with FileMode.Create,
                                        // overwriting any earlier file of the same name.
                                        await scaledBitmap.CompressAsync(Bitmap.CompressFormat.Jpeg, 100, scaledStream);
                                    }

                                    using (var scaledStream = new IsolatedStorageFileStream(originalPath, FileMode.Create, isoStoreFile))
                                    {
                                        await e.ChosenPhoto.CopyToAsync(scaledStream);
                                    }
                                }
                                catch (IsolatedStorageException)
                                {
                                    // out of space perhaps - but allow UI theme change to succeed anyway,                            
                                }
                            }
                        }

                        // Theme URLs for stored images are the isolated storage scheme followed by
                        // the relative path, and the deletion below relies on that shape.
                        string isoStorePrefix = WellKnownUrls.IsolatedStorageScheme;
                        string existingImagePath = Theme.BackgroundImageUrl;

                        var syncContext = Dependency.Resolve<ISynchronizationContext>();
                        // Deleting the previous image is posted for later, so it runs after
                        // Theme.BackgroundImageUrl is switched to the new path below. Only a
                        // stored image whose path differs from the new one is deleted. Choosing
                        // "beach" twice keeps beach.jpg, because the same file was just
                        // overwritten.
                        SynchronizationContext.Post(() =>
                        {
                            // Nokia Asha needs a small delay before deleting
                            // previous image - on a thread right now.

                            if (existingImagePath != null && existingImagePath.StartsWith(isoStorePrefix)
                                && existingImagePath != isoStorePrefix + pathToSaveFile)
                            {
                                using (var isoStoreFile2 = IsolatedStorageFile.GetUserStoreForApplication())
                                {
                                    // Removing the scheme prefix leaves the relative isolated
                                    // storage path that was saved earlier.
                                    string existingIsolatedStoragePath = existingImagePath.Substring(isoStorePrefix.Length);

                                    if (isoStoreFile2.FileExists(existingIsolatedStoragePath))
                                    {
                                        try
                                        {
                                            isoStoreFile2.DeleteFile(existingIsolatedStoragePath);
                                        }
                                        catch (IsolatedStorageException isex)
                                        {
                                            // A failed delete is logged and the new theme image
                                            // stays in place, so the old file remains in storage.
                                            Log.Error("Unable to delete previous hub image." + existingIsolatedStoragePath, isex);
                                        }
                                    }
                                }
                            }
                        });

                        // Setting this URL is what makes the theme show the new image; the files
                        // written above are only its target.
                        Theme.BackgroundImageUrl = isoStorePrefix + pathToSaveFile;
                        e.ChosenPhoto.Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error("Exception raised on returning from photo chooser task in HandleHubBackgroundChooserTaskCompleted.", ex);
            }
        }

        #endregion

        async Task IMessageSubscriber<OptionsChangedMessage>.ReceiveMessageAsync(OptionsChangedMessage message)
        {
            try
            {
                // Rebuilds the groups even when optionsLoaded is set, because this path bypasses
                // Load and its flag, and then queues a refresh of the new groupings.
                await LoadOptionsAsync();
                RefreshSafely();
            }
            catch (Exception ex)
            {
                if (Debugger.IsAttached)
                {
                    Debugger.Break();
                }

                Log.Error("OptionsViewModel: Error occurred on ReceiveMessage OptionsChangedMessage.", ex);
            }
        }

        private readonly ErrorHandlingCommand signInAsAdministratorCommand;

        public ErrorHandlingCommand SignInAsAdministratorCommand
        {
            get 
            {
                return this.signInAsAdministratorCommand;
            }
        }

        /// <summary>
        /// Shared by sign-in and sign-out, so a click on either while one is running is ignored.
        /// The finally blocks clear it even when authentication fails.
        /// </summary>
        private bool performingSignInOut;

        private async void SignInAsAdministrator(object arg)
        {
            if (performingSignInOut)
            {
                return;
            }

            // A new strategy is created per attempt and given this instance as its options
            // utility.
            AuthenticationStrategy strategy = new AuthenticationStrategy();

            try
            {
                performingSignInOut = true;

                // SafeExecutor contains authentication errors, so RefreshCommands still runs after
                // a failed attempt.
                await SafeExecutor.ExecuteSafelyAsync(async () =>
                {
                    await strategy.SignInAsAdministrator(this);
                });
            }
            finally
            {
                performingSignInOut = false;
            }

            // Re-queries command state once the attempt is over, whatever its outcome.
            RefreshCommands();
        }

        private readonly ErrorHandlingCommand signOutAsAdministratorCommand;

        public ErrorHandlingCommand SignOutAsAdministratorCommand
        {
            get
            {
                return this.signOutAsAdministratorCommand;
            }
        }

        private async void SignOutAsAdministrator(object arg)
        {
            if (performingSignInOut)
            {
                return;
            }

            AuthenticationStrategy strategy = new AuthenticationStrategy();

            try
            {
                performingSignInOut = true;

                // Same guard and error containment as sign-in, calling the strategy's sign-out
                // instead.
                await SafeExecutor.ExecuteSafelyAsync(async () =>
                {
                    await strategy.SignOutAsAdministrator(this);
                });
            }
            finally
            {
                performingSignInOut = false;
            }

            RefreshCommands();
        }

        private bool IsSignOutAsAdministratorVisible(object arg)
        {
            // Constant false, so the sign-out command is hidden whatever the authentication state.
            return false;
        }

        private bool IsSignInAsAdministratorVisible(object arg)
        {
            // Constant false, so the sign-in command is hidden whatever the authentication state.
            return false;
        }

        /// <remarks>
        /// The Obfuscation exclusion is required until https://www.assembla.com/spaces/ProGuard/tickets/404 
        /// is fixed else the button on pages_appearance is disabled.  You will see NullRefs in ThemeData 
        /// when setting the Foreground.  That is a clue that Obfuscation is likely the cause.
        /// </remarks>
        [Obfuscation(Exclude = true, Feature = "renaming")]
        public void ChooseBrowserTabFillColor()
        {
            // The theme's allowed colors are copied to a list so the picker and the lookup in
            // ShowColorPicker work on the same set.
            var themeColors = Theme.BrowserTabBackgroundColors.ToList();

            ShowColorPicker(
                AppResources.Options_Theme_BrowserTabBackground,
                themeColors,
                Theme.BrowserTabFillColor,
                (color) => { Theme.BrowserTabFillColor = color; });
        }

        /// <remarks>
        /// The Obfuscation exclusion is required until https://www.assembla.com/spaces/ProGuard/tickets/404 
        /// is fixed else the button on pages_appearance is disabled.  You will see NullRefs in ThemeData 
        /// when setting the Foreground.  That is a clue that Obfuscation is likely the cause.
        /// </remarks>
        [Obfuscation(Exclude = true, Feature = "renaming")]
        public void ChooseAppBarBackgroundColor()
        {
            var themeColors = Theme.AppBarBackgroundColors.ToList();

            ShowColorPicker(
                AppResources.Options_Theme_ApplicationBarBackground,
                themeColors,
                Theme.AppBarBackgroundColor,
                (color) => { Theme.AppBarBackgroundColor = color; });
        }

        /// <remarks>
        /// The Obfuscation exclusion is required until https://www.assembla.com/spaces/ProGuard/tickets/404 
        /// is fixed else the button on pages_appearance is disabled.  You will see NullRefs in ThemeData 
        /// when setting the Foreground.  That is a clue that Obfuscation is likely the cause.
        /// </remarks>
        [Obfuscation(Exclude = true, Feature = "renaming")]
        public void ChooseAccentColor()
        {
            var themeColors = Theme.AccentColors.ToList();

            ShowColorPicker(
                AppResources.Options_Theme_AccentColor,
                themeColors,
                Theme.AccentColor,
                (color) => { Theme.AccentColor = color; });
        }

        /// <summary>
        /// Shows a picker restricted to the given theme colors. On OK it maps the picked Color back
        /// to its ThemeColor, applies it through the callback and saves the options.
        /// </summary>
        private void ShowColorPicker(
            string title,
            IList<ThemeColor> themeColors,
            ThemeColor selectedThemeColor,
            Action<ThemeColor> setColorAction)
        {
            var colors = themeColors.Select(tc => tc.Color).ToList();

            var colorPicker = Dependency.Resolve<IColorPicker>();

            // The handler must be declared before it is assigned so it can detach itself.
            // Detaching on the first close keeps handlers from piling up on the shared picker
            // across repeated opens.
            EventHandler<ColorPickerClosedEventArgs> closedHandler = null ;
            closedHandler = (sender, e) =>
            {
                colorPicker.Closed -= closedHandler;

                // Any result other than OK leaves the theme unchanged and skips the save.
                if (e.Result != Calcium.UIModel.DialogResult.OK)
                {
                    return;
                }

                ThemeColor themeColor;

                // The picker offers only colors taken from themeColors, so a color missing from
                // that list is treated as an invalid state and throws.
                if (!ThemeColorUtility.TryGetThemeColor(e.Color, themeColors, out themeColor))
                {
                    throw new InvalidOperationException("Theme color not found for color: " + e.Color.ToString());
                }

                setColorAction(themeColor);
                // Saves immediately, so a picked color persists without waiting for navigation or
                // loss of focus.
                SaveOptions();
            };
            colorPicker.Closed += closedHandler;

            var colorPickerViewModel = new ColorPickerViewModel()
            {
                Colors = colors,
                SelectedColor = selectedThemeColor.Color,
                Title = title,
            };

            colorPicker.ViewModel = colorPickerViewModel;
            colorPicker.Show();
        }

        Task IMessageSubscriber<IncrementalLoadingMessage>.ReceiveMessageAsync(IncrementalLoadingMessage message)
        {
            // Incremental loading messages are accepted and ignored.
            return Task.CompletedTask;
        }

        /// <summary>
        /// Builds an id from the positions alone. Group 2, child 5 gives 2005. Ids stay distinct
        /// only while each group has fewer than 1000 children, and the data context argument is not
        /// used.
        /// </summary>
        public long GetOptionId(object listItemDataContext, int groupPosition, int childPosition)
        {
            var id = (groupPosition * 1000) + childPosition;
            return id;
        }

        /// <summary>
        /// An ObservableCollection, so the Clear and Add calls in LoadTabs notify bound views.
        /// </summary>
        private IList<ITabViewModel> tabViewModels = new System.Collections.ObjectModel.ObservableCollection<ITabViewModel>();

        public IList<ITabViewModel> TabViewModels
        {
            get 
            {
                return tabViewModels;
            }
        }

        /// <summary>
        /// The existing collection is cleared rather than replaced, so views bound to TabViewModels
        /// keep receiving updates after a rebuild.
        /// </summary>
        private void LoadTabs()
        {
            if (tabViewModels != null)
            {
                tabViewModels.Clear();
            }
            else
            {
                tabViewModels = new System.Collections.ObjectModel.ObservableCollection<ITabViewModel>();
            }

            foreach (var item in groups)
            {
                var func = item.TitleFunc;
                // The category id's string form selects the icon, so only ids whose ToString is
                // one of the keys in GetIconProvider get a specific icon.
                var provider = GetIconProvider(item.Key.ToString());

                var tabItem = new OptionsTabViewModel(func, item, provider);
                tabViewModels.Add(tabItem);
            }
        }

        /// <summary>
        /// Three known keys get dedicated icons; any other key, including an unrecognised category,
        /// falls back to the spanner icon. A new provider is created on each call.
        /// </summary>
        private IconProvider GetIconProvider(string key)
        {
            switch (key)
            {
                case "Appearance":
                    return new IconProvider() { IconSymbol = MaterialIconCharacters.Palette };
                case "Privacy":
                    return new IconProvider() { IconSymbol = MaterialIconCharacters.Fingerprint };
                case "Device":
                    return new IconProvider() { IconSymbol = MaterialIconCharacters.PhoneAndroid };
                default:
                    return new IconProvider() { IconSymbol = MaterialIconCharacters.Spanner };
            }
        }

        private TabViewModel currentTabViewModel;

        public TabViewModel CurrentTabViewModel
        {
            get 
            {
                return currentTabViewModel;
            }

            set 
            {
                Set(ref currentTabViewModel, value);
            }
        }

        /// <summary>
        /// A negative position clears the current tab. Otherwise every tab is deactivated before
        /// the selected one is activated, so exactly one tab ends up Active. A position at or
        /// beyond the tab count throws from the list indexer.
        /// </summary>
        public void HandleCurrentTabChanged(int newPostion)
        {
            if (newPostion < 0)
            {
                CurrentTabViewModel = null;
                return;
            }

            ITabViewModel tabItem = tabViewModels[newPostion];
            CurrentTabViewModel = (TabViewModel)tabItem;

            foreach (var item in tabViewModels)
            {                
                item.Active = false;
            }

            if (currentTabViewModel != null)
            {
                currentTabViewModel.Active = true;
            }            
        }

        /// <summary>
        /// Same selection rules as HandleCurrentTabChanged. Instead of toggling Active, it tells
        /// every other tab that its activation animation ended inactive and tells the selected tab
        /// that its animation ended active. The foreach casts each item to TabViewModel.
        /// </summary>
        public void HandleTabChanged(int newPostion)
        {
            if (newPostion < 0)
            {
                CurrentTabViewModel = null;
                return;
            }

            ITabViewModel tabItem = tabViewModels[newPostion];
            CurrentTabViewModel = (TabViewModel)tabItem;

            foreach (TabViewModel item in tabViewModels)
            {
                if (item != tabItem)
                {
                    item.UponActiveAnimationEnd(false);
                }
            }

            if (currentTabViewModel != null)
            {
                currentTabViewModel.UponActiveAnimationEnd(true);
            }
        }
    }
}

/*
 * Holds MainViewModel's page behaviours, its address bar controller and several of its message
 * handlers. PrintBehavior, SavePageBehavior and SharePageBehavior each keep the owning view model
 * and do nothing on InitializeAsync. On RefreshAsync they start a refresh of their one command,
 * and they act on the selected browser view model when that command runs.
 * AddressBarControllerInternal owns the address bar text, its refresh/stop/go toolbar item and
 * search suggestions, and subscribes to address bar state and content requests once
 * InitializeCommands runs. The remaining members answer resume, network, launchpad visibility and
 * media button messages on MainViewModel itself.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.Serialization.Json;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Net;
using Android.OS;
using Android.Provider;
using Windows.Storage;
using Calcium;
using Calcium.ApplicationModel;
using Calcium.Collections;
using Calcium.ComponentModel;
using Calcium.DialogModel;
using Calcium.IO;
using Calcium.LauncherModel.Launchers;
using Calcium.Logging;
using Calcium.Messaging;
using Calcium.MissingTypes.System.Windows.Input;
using Calcium.Networking;
using Calcium.SettingsModel;
using Calcium.StatePreservation;
using Lanrabex.Browser.Services;
using Calcium.Services;
using Calcium.UI;
using Calcium.UIModel;
using Calcium.UIModel.Input;
using Java.IO;
using Newtonsoft.Json;
using Lanrabex.ApplicationModel;
using Lanrabex.Browser;
using Lanrabex.Browser.ApplicationModel;
using Lanrabex.Browser.BrowserModel;
using Lanrabex.Browser.Data;
using Lanrabex.Browser.Enterprise;
using Lanrabex.Browser.Favourites;
using Lanrabex.Browser.Printing;
using Lanrabex.Browser.Search;
using Lanrabex.Browser.Services.Permissions;
using Lanrabex.Browser.VoiceModel;
using Lanrabex.Browser.Views.Messages;
using Lanrabex.Logging;
using Lanrabex.Services;
using Lanrabex.Storage;
using Lanrabex.UI;
using Lanrabex.UI.Controls;
using Environment = System.Environment;
using Path = System.IO.Path;

namespace Lanrabex.Browser.Views
{
    public partial class MainViewModel 
        : CustomViewModel,
            IMessageSubscriber<ActionPerformedEvent>,
            IMainViewModel,
            IXmlConvertible,
            IMessageSubscriber<DownloadCompleteMessage>,
            IMessageSubscriber<ThemePropertyChangedMessage>,
            IMessageSubscriber<ChangeVisibilityRequest<LaunchpadViewModel>>,
            IMessageSubscriber<ChangeVisibilityRequest<HubViewModel>>,
            IMessageSubscriber<GetVisibilityMessage<LaunchpadViewModel>>,
            IMessageSubscriber<MakeTabVisibleRequest>,
            IMessageSubscriber<FullScreenRequest>,
            IMessageSubscriber<ApplicationLifeCycleMessage>,
            IMessageSubscriber<AppBarModeRequest>,
            IMessageSubscriber<SaveStateRequest>,
            IMessageSubscriber<LoadStateRequest>,
            IMessageSubscriber<ScreenOrientationChangedMessage>,
            IMessageSubscriber<PasscodeEnteredCorrectlyMessage>,
            IMessageSubscriber<FingerprintAuthenticatedMessage>,
            IMessageSubscriber<PrivateBrowsingRequest>,
            IMessageSubscriber<AppBarStateChangingEvent>,
            IMessageSubscriber<MainViewReadyMessage>,
            IMessageSubscriber<KeyboardStateChangedMessage>,
            IMessageSubscriber<InUseMessage>,
            IMessageSubscriber<SettingRemovedEventArgs>,
            IMessageSubscriber<RequiredOrientationChangedMessage>,
            IMessageSubscriber<NetworkAvailabilityChangedMessage>,
            IMessageSubscriber<ExitAppRequest>,
            IMessageSubscriber<MediaButtonEvent>,
            IMessageSubscriber<KeyPressMessage>,
            ICompositeViewModel,
            IViewModel,
            IRootViewModel
    {
        #region PrintBehavior

        public class PrintBehavior : ViewModelBehaviorBase
        {
            private readonly MainViewModel vm;

            internal PrintBehavior(MainViewModel viewModel)
            {
                this.vm = viewModel;
            }

            internal override Task InitializeAsync()
            {
                return Task.CompletedTask;
            }

            internal override Task RefreshAsync()
            {
                // RefreshAsync completes before the command is refreshed, since RefreshCommands
                // hands the work to SafeExecutor.ExecuteSafelyAsync without awaiting it.
                this.RefreshCommands();
                return Task.CompletedTask;
            }

            private void RefreshCommands()
            {
                SafeExecutor.ExecuteSafelyAsync(async () =>
                {
                    await vm.Commands.PrintPageCommand.RefreshAsync();
                });
            }

            /// <summary>
            /// Always true, so printing is offered even with no tab selected; PrintPage then
            /// returns without calling the print service.
            /// </summary>
            public bool CanPrintPage(object arg)
            {
                return true;
            }

            public void PrintPage(object obj)
            {
                // Nested classes can read MainViewModel's private selectedBrowserViewModel field
                // directly.
                BrowserViewModel selectedViewModel = this.vm.selectedBrowserViewModel;
                if (selectedViewModel is null) return;
                Dependency.Resolve<IPrintService>().PrintPage(selectedViewModel);
            }
        }

        #endregion

        #region SavePageBehavior

        public class SavePageBehavior : ViewModelBehaviorBase
        {
            private readonly MainViewModel vm;

            internal SavePageBehavior(MainViewModel viewModel)
            {
                this.vm = viewModel;
            }

            internal override Task InitializeAsync()
            {
                return Task.CompletedTask;
            }

            internal override Task RefreshAsync()
            {
                this.RefreshCommands();
                return Task.CompletedTask;
            }

            private void RefreshCommands()
            {
                SafeExecutor.ExecuteSafelyAsync(async () =>
                {
                    await vm.Commands.SavePageCommand.RefreshAsync();
                });
            }

            public bool CanSavePage(object arg)
            {
                return true;
            }

            /// <summary>
            /// An async void method, so the caller can't observe failure; the catch logs errors
            /// here because an exception escaping async void would be raised on the caller's
            /// context instead.
            /// </summary>
            public async void SavePage(object obj)
            {
                try
                {
                    await this.SavePageCore();
                }
                catch (Exception ex)
                {
                    Dependency.Resolve<ILog>().Error("Unable to save page.", ex);
                }
            }

            private async Task SavePageCore()
            {
                var selectedViewModel = this.vm.selectedBrowserViewModel;

                if (selectedViewModel is null) return;

                var suggestedName = selectedViewModel.TitleWithFallback;
                if (suggestedName != null)
                {
                    // \W removes every character that isn't a letter, digit or underscore, spaces
                    // included, so "My Page - Home!" becomes "MyPageHome".
                    suggestedName = Regex.Replace(suggestedName, @"\W", string.Empty);
                }
                else
                {
                    suggestedName = string.Empty;
                }

                var dialogService = Dependency.Resolve<IDialogService>();

                // The cleaned title is only offered as the default; whatever text the user
                // confirms becomes the file name.
                var response = (await dialogService.AskQuestionAsync(new TextQuestion(AppResources.Global_Phrase_Name, InputScopeNameValue.Default)
                {
                    DefaultResponse = suggestedName
                })).Response;

                var source = selectedViewModel.browserProxy?.UrlSource?.Source;
                // A cancelled question, a blank name or a tab with no page source ends the save
                // without creating a folder or file.
                if (!response.HasValidAnswer || string.IsNullOrWhiteSpace(response.Text) || source == null) return;

                var folder = await ApplicationData.Current.LocalFolder.CreateFolderAsync(WellKnownStoragePaths.SavedPagesDirectory);
                // The typed text is used as the file name as given, with .html appended.
                var file = await folder.CreateFileAsync(response.Text + ".html");
                System.IO.File.WriteAllText(file.Path, "<html>" + source + "</html>");
            }
        }

        #endregion

        #region SharePageBehaviour

        public class SharePageBehavior : ViewModelBehaviorBase
        {
            private readonly MainViewModel vm;

            internal SharePageBehavior(MainViewModel viewModel)
            {
                this.vm = viewModel;
            }

            internal override Task InitializeAsync()
            {
                return Task.CompletedTask;
            }

            internal override Task RefreshAsync()
            {
                this.RefreshCommands();
                return Task.CompletedTask;
            }

            private void RefreshCommands()
            {
                SafeExecutor.ExecuteSafelyAsync(async () =>
                {
                    await vm.Commands.SharePageCommand.RefreshAsync();
                });
            }

            /// <summary>
            /// Always true, like the other behaviours' checks.
            /// </summary>
            public bool CanSharePagePage(object arg)
            {
                return true;
            }

            public async void SharePage(object obj)
            {
                try
                {
                    await this.SharePageCore();
                }
                catch (Exception ex)
                {
                    Dependency.Resolve<ILog>().Error("Unable to save page.", ex);
                }
            }

            private async Task SharePageCore()
            {
                var selectedViewModel = this.vm.selectedBrowserViewModel;

                if (selectedViewModel is null) return;

                var suggestedName = selectedViewModel.TitleWithFallback;

                if (suggestedName != null)
                {
                    suggestedName = Regex.Replace(suggestedName, @"\W", string.Empty);
                }
                else
                {
                    suggestedName = string.Empty;
                }

                var uri = selectedViewModel.Uri;
                // The shared URL is turned from a mobilizer address back into the page's own URL
                // and then stripped of private information; the title is taken unchanged from
                // PageTitle.
                var url = GoogleMobilizer.TransformMobilizerUriToStandardUrl(uri);
                url = SearchUrlUtility.CleanPrivateInformationFromUrl(url);
                var title = selectedViewModel.PageTitle;

                // Yes shares a screenshot with the link, No shares the link alone, and Cancel
                // shares nothing.
                var result = await vm.DialogService.AskYesNoCancelQuestionAsync(AppResources.Share_Link_IncludeScreenshotQuestion_Title);

                if (result == YesNoCancelQuestionResult.Cancel)
                {
                    return;
                }

                var shareImage = result == YesNoCancelQuestionResult.Yes;

                if (shareImage)
                {
                    // Without external storage permission, a Yes answer quietly becomes a
                    // link-only share rather than an error.
                    if (!await Dependency.Resolve<IPermissionsService>().IsExternalStoragePermissionGranted())
                    {
                        shareImage = false;
                    }
                }

                if (shareImage)
                {
                    Bitmap rawBitmap;
                    try
                    {
                        // A failed capture or resize ends the whole share after logging, without
                        // falling back to a link-only share.
                        rawBitmap = selectedViewModel.CaptureScreenShot();
                    }
                    catch (Exception ex)
                    {
                        vm.Log.Error("Unable to capture screen shot.", ex);
                        return;
                    }

                    // The thumbnail is a square 100 device-independent pixels wide, converted to
                    // this screen's physical pixels.
                    var size = DipsPixelTranslator.TranslateDipsToPixels(100);

                    Bitmap scaledBitmap;
                    try
                    {
                        scaledBitmap = BitmapUtility.CreateResizedBitmap(rawBitmap, size, size);
                    }
                    catch (Exception ex)
                    {
                        vm.Log.Error("Unable to scaled shared image screen shot to thumbnail size.", ex);
                        return;
                    }

                    var activity = Dependency.Resolve<Android.App.Activity>();

                    // Format "N" gives 32 hex digits without hyphens, so each share gets fresh
                    // file names; the thumbnail uses the same name plus "_Thumb".
                    Guid fileNamePart = Guid.NewGuid();
                    var fileNameWithoutExtension = fileNamePart.ToString("N");
                    var smallImageNameWithoutExtension = fileNameWithoutExtension + "_Thumb";

                    // Both images are written under Sharing/Images. Only the full-size one is also
                    // added to the media library, and its content URI is what the share intent
                    // attaches.
                    var largeImageResult = await this.GetImageUri(activity, rawBitmap, fileNameWithoutExtension, saveToMediaLibrary: true);
                    var smallImageResult = await this.GetImageUri(activity, scaledBitmap, smallImageNameWithoutExtension, saveToMediaLibrary: false);

                    // The history item records the local URLs of both images alongside the URL and
                    // title.
                    if (AppSettings.Instance.SharingHistoryEnabled)
                    {
                        var sharingHistoryItem = new SharingHistoryItem
                        {
                            SharedTime = DateTime.UtcNow,
                            Url = url,
                            Title = title,
                            ImageUrl = largeImageResult.LocalUrl,
                            ThumbUrl = smallImageResult.LocalUrl,
                        };

                        var bd = Dependency.Resolve<IBrowserDatabase>();

                        // A failed history save is logged, and the share still goes ahead.
                        try
                        {
                            await bd.SaveAsync(sharingHistoryItem);
                        }
                        catch (Exception ex)
                        {
                            vm.Log.Error("Unable to save SharingHistoryItem.", ex);
                        }
                    }

                    // One ACTION_SEND intent carries the link as text, the title as subject and
                    // the full-size image as stream.
                    var shareIntent = new Intent(Intent.ActionSend);
                    shareIntent.SetType("text/plain");
                    shareIntent.PutExtra(Intent.ExtraText, url);
                    shareIntent.PutExtra(Intent.ExtraSubject, title);
                    shareIntent.PutExtra(Intent.ExtraStream, largeImageResult.Uri);

                    // Wrapping the intent in a chooser shows the app picker each time instead of a
                    // remembered default.
                    var chooser = Intent.CreateChooser(shareIntent, "Share");

                    activity.StartActivity(chooser);
                }
                else
                {
                    // Link-only shares are recorded without image URLs.
                    if (AppSettings.Instance.SharingHistoryEnabled)
                    {
                        var sharingHistoryItem = new SharingHistoryItem
                        {
                            SharedTime = DateTime.UtcNow,
                            Url = url,
                            Title = title,
                        };

                        var bd = Dependency.Resolve<IBrowserDatabase>();

                        try
                        {
                            await bd.SaveAsync(sharingHistoryItem);
                        }
                        catch (Exception ex)
                        {
                            vm.Log.Error("Unable to save SharingHistoryItem.", ex);
                        }
                    }

                    var shareLink = Dependency.Resolve<IShareLinkLauncher, ShareLinkLauncher>(true);
                    // new System.Uri throws UriFormatException for a relative or malformed URL;
                    // that happens outside the try below and is caught by SharePage's handler.
                    shareLink.LinkUri = new System.Uri(url);
                    shareLink.Title = title;

                    // The analytics event is sent before Show, so it is recorded even if showing
                    // the share UI fails.
                    vm.AnalyticsService.SendSocial("SharePage", "Send", url);

                    try
                    {
                        shareLink.Show();
                    }
                    catch (Exception ex)
                    {
                        vm.Log.Error("Unable to share link.", ex);
                    }
                }
            }

            /// <summary>
            /// Writes the bitmap as a JPEG at quality 90 and returns two addresses for it: the URI
            /// handed to other apps, and a URL on the app's visible storage scheme that is stored
            /// in sharing history.
            /// </summary>
            private async Task<GetImageResult> GetImageUri(Context context, Bitmap image, string fileNameWithoutExtension, bool saveToMediaLibrary)
            {
                var storageFolder = "Sharing/Images";
                var fileName = fileNameWithoutExtension + ".jpg";
                // With the name "abc", localPath is "Sharing/Images/abc.jpg", and the history URL
                // is the visible storage scheme followed by that path.
                var localPath = storageFolder + "/" + fileNameWithoutExtension + ".jpg";

                var storageFolderFile = await ApplicationData.Current.LocalFolder.CreateFolderAsync("Sharing/Images");
                var imageFile = await storageFolderFile.CreateFileAsync(fileName);

                // The using block closes the stream, so the JPEG is complete on disk before its
                // path is used below.
                using (var stream = await imageFile.OpenAsync(Lanrabex.Storage.FileAccessMode.ReadWrite))
                {
                    image.Compress(Bitmap.CompressFormat.Jpeg, 90, stream);
                }

                var visibleLocalUrl = WellKnownUrls.VisibleStorageScheme + localPath;


                if (saveToMediaLibrary)
                {
                    // MediaStore.Images.Media.InsertImage stores a copy of the bitmap in the
                    // device gallery, titled "Saved Page " plus the name, and returns its content
                    // URI as a string.
                    string path = MediaStore.Images.Media.InsertImage(context.ContentResolver, image, "Saved Page " + fileNameWithoutExtension, null);
                    return new GetImageResult(Android.Net.Uri.Parse(path), visibleLocalUrl);
                }
                else
                {
                    // The thumbnail is referred to by a file URI for the local file instead.
                    return new GetImageResult(Android.Net.Uri.FromFile(new Java.IO.File(imageFile.Path)), visibleLocalUrl);
                }
            }

            private class GetImageResult
            {
                public GetImageResult(Android.Net.Uri uri, string localUrl)
                {
                    Uri = uri;
                    LocalUrl = localUrl;
                }

                public Android.Net.Uri Uri { get; }

                public string LocalUrl { get; }
            }
        }

        #endregion

        #region AddressBarControllerInternal

        public partial class AddressBarControllerInternal : ObservableBase, 
            IMessageSubscriber<SetAddressBarStateRequest>,
            IMessageSubscriber<SetAddressBarContentRequest>
        {
            /// <summary>
            /// Pause after the last change of text before the suggestion provider is queried.
            /// </summary>
            private const int searchEngineTypeDelayMS = 500;

            private readonly MainViewModel vm;
            private readonly UrlUtility urlUtility = new UrlUtility();
            private readonly StartPageSearchSuggestionProvider startPageProvider = new StartPageSearchSuggestionProvider();
            private readonly List<Favourite> favouritesStartsWithList = new List<Favourite>();
            private readonly List<Favourite> topFavourites = new List<Favourite>();
            private readonly TupleList<int, Tuple<FavProperty, UrlMapping>> popularDistances = new TupleList<int, Tuple<FavProperty, UrlMapping>>();
            private readonly List<UrlMapping> popularStartsWithList = new List<UrlMapping>();
            private readonly IList<UrlMapping> pageNameUrlMappings = new PageNameUrlMappings().GetMappings();
            private readonly ObservableCollection<SearchResultBase> searchSuggestions = new ObservableCollection<SearchResultBase>();

            private WebClient webClient;
            private volatile string lastSearchEngineQuery;
            private string addressBarText;
            private ObservableCollection<ToolbarItem> addressBarItems;
            internal bool addressBarOpen;
            /// <summary>
            /// Incremented by each suggestion request; a request carries on only while it still
            /// holds the latest value.
            /// </summary>
            private int textChangedEventCounter;
            private ToolbarItem refreshStopGoButton;
            private bool searchSuggestionsVisible;
            private bool addressBarFocussed;

            internal AddressBarControllerInternal(MainViewModel vm)
                : base(autoRaisePropertyChanged: true)
            {
                this.vm = vm;
            }

            /// <summary>
            /// Must run after vm.Commands exists, since it wraps AddressBarRefreshStopGoCommand.
            /// Until it runs, AddressBarItems is null and no address bar requests arrive, because
            /// the messenger subscription is made here.
            /// </summary>
            internal void InitializeCommands()
            {
                refreshStopGoButton = new ToolbarItem(vm.Commands.AddressBarRefreshStopGoCommand);

                addressBarItems = new ObservableCollection<ToolbarItem>
                {
                    refreshStopGoButton
                };

                vm.Messenger.Subscribe(this);
            }

            public string AddressBarText
            {
                // A null field means no text has been set. The getter then shows the selected
                // tab's FriendlyUrl, or empty when there is no tab, and either source is cleaned
                // of private information before display.
                get => this.addressBarText != null ? SearchUrlUtility.CleanPrivateInformationFromUrl(this.addressBarText)
                     : vm.SelectedBrowserViewModel is not null ? SearchUrlUtility.CleanPrivateInformationFromUrl(vm.SelectedBrowserViewModel.FriendlyUrl) ?? string.Empty
                     : string.Empty;
                private set
                {
                    if (this.Set(ref this.addressBarText, value) == AssignmentResult.Success)
                    {
                        // Runs only when Set reports a real change, and posts the work through
                        // BeginSafeInvoke instead of running it inside the setter.
                        vm.BeginSafeInvoke(() =>
                        {
                            ProcessTextChanged(value);
                        });
                    }
                }
            }

            private void ProcessTextChanged(string newText)
            {
                // URL suggestions are produced only while the bar is open and focused, so text set
                // while the bar is closed suggests nothing.
                if (this.addressBarOpen && addressBarFocussed)
                {
                    SuggestUrls(newText);
                }
            }

            [System.Reflection.Obfuscation(Exclude = true, Feature = "renaming")]
            internal void ResetAddressBarText()
            {
                // Writes the field directly so no text-changed processing runs, then raises the
                // change so bindings read the getter again and fall back to the page's URL.
                this.addressBarText = null;
                this.OnPropertyChanged(nameof(AddressBarText));
            }

            Task IMessageSubscriber<SetAddressBarStateRequest>.ReceiveMessageAsync(SetAddressBarStateRequest message)
            {
                // A cancelled request is ignored; otherwise Open true opens the bar and false
                // closes it.
                if (!message.Cancel)
                {
                    this.SetAddressBarState(message.Open);
                }
                return Task.CompletedTask;
            }

            Task IMessageSubscriber<SetAddressBarContentRequest>.ReceiveMessageAsync(SetAddressBarContentRequest message)
            {
                if (message.Cancel)
                {
                    return Task.CompletedTask;
                }

                // The text is set before the bar is expanded, so it is already in place when the
                // bar opens.
                this.SetAddressBarContent(message);

                if (message.OpenAddressBar)
                {
                    vm.ApplicationBar.Expanded = true;
                }

                return Task.CompletedTask;
            }

            private async Task ProcessCommandEnteredInAddressBarAsync(string text)
            {
                if (text == null) return;

                // The commands prefix is tested first, so text starting with both prefixes counts
                // as a command; text with neither prefix is ignored.
                var isCommand = text.StartsWith(WellKnownUrls.CommandUrls.Commands);
                var isSettings = !isCommand && text.StartsWith(WellKnownUrls.CommandUrls.Settings);

                if (!isCommand && !isSettings)
                {
                    return;
                }

                if (isCommand)
                {
                    var commandText = text.Substring(WellKnownUrls.CommandUrls.Commands.Length);

                    // The remainder is compared case-insensitively, so "/Export-Config" also
                    // starts the export; other command names do nothing.
                    if (commandText.ToLowerInvariant() == "/export-config")
                    {
                        var exportWizard = Dependency.Resolve<ConfigImportExportWizard>();
                        await exportWizard.ExportAsync();
                    }
                    else if (commandText.ToLowerInvariant() == "/import-config")
                    {
                        var importWizard = Dependency.Resolve<ConfigImportExportWizard>();
                        await importWizard.ImportAsync();
                    }
                }
                else if (isSettings)
                {
                    // The remainder is lower-cased and stripped of spaces, so "? ytBackground =
                    // TRUE" becomes "?ytbackground=true".
                    var settingText = text.Substring(WellKnownUrls.CommandUrls.Settings.Length).ToLowerInvariant().Replace(" ", string.Empty).Trim();

                    if (settingText == "?ytbackground=true")
                    {
                        AppSettings.Instance.YTBackgroundEnabled = true;
                        vm.DialogService.ShowToastAsync("Background playback enabled.");
                    }
                    else if (settingText == "?ytbackground=false")
                    {
                        AppSettings.Instance.YTBackgroundEnabled = false;
                        vm.DialogService.ShowToastAsync("Background playback disabled.");
                    }
                    else if (settingText.Contains("?" + nameof(AppSettings.ErrorDialogEnabled).ToLowerInvariant() + "=", StringComparison.OrdinalIgnoreCase))
                    {
                        // Any text containing "?errordialogenabled=" matches here. The setting
                        // becomes true only when the text ends with "true", so "=yes" turns it
                        // off, and the app restarts either way.
                        AppSettings.Instance.ErrorDialogEnabled = settingText.EndsWith("true", StringComparison.OrdinalIgnoreCase);
                        await RestartAppAsync(nameof(AppSettings.ErrorDialogEnabled));
                    }
                }
            }

            /// <summary>
            /// Restarts the app, so that a setting read at start (settingName) takes effect.
            /// </summary>
            private Task RestartAppAsync(string settingName)
            {
                vm.Log.Info("Restarting the app to apply " + settingName);
                // Restart is called synchronously; the returned task is already complete.
                Dependency.Resolve<IApp>().Restart();
                return Task.CompletedTask;
            }

            #region Visual State

            /// <summary>
            /// An async void method, so callers carry on before the bar has finished opening.
            /// </summary>
            internal async void SetAddressBarState(bool open)
            {
                if (open)
                {
                    var appBar = vm.ApplicationBar;
                    if (appBar != null)
                    {
                        // Opening hides everything but the top content, yields once so queued UI
                        // work can run, then focuses the text box. AddressBarOpen becomes true
                        // only after those awaits, or at once when there is no application bar.
                        await appBar.HideAllButTopContent(true);
                        await Task.Yield();
                        vm.AddressBar?.FocusTextBox();
                    }

                    this.AddressBarOpen = true;

                    // Suggestions already showing are kept; otherwise leftovers from an earlier
                    // opening are cleared.
                    if (!this.searchSuggestionsVisible)
                    {
                        this.SearchSuggestions.Clear();
                    }
                }
                else
                {
                    // Closing also hides suggestions and collapses the application bar.
                    this.AddressBarOpen = false;
                    this.SearchSuggestionsVisible = false;
                    if (vm.ApplicationBar != null)
                    {
                        vm.ApplicationBar.Expanded = false;
                    }
                }
            }

            internal void UpdateButtons()
            {
                // Checked in order, so the Go icon wins over Cancel while the bar shows only top
                // content, even if the page is still loading.
                if (vm.ApplicationBarState == ApplicationBarState.TopContentOnly)
                {
                    vm.Commands.AddressBarRefreshStopGoCommand.SelectedCommandIndex = 2; // Go icon
                }
                else if (vm.selectedBrowserViewModel is not null && vm.selectedBrowserViewModel.Loading)
                {
                    vm.Commands.AddressBarRefreshStopGoCommand.SelectedCommandIndex = 1; // Cancel icon
                }
                else
                {
                    vm.Commands.AddressBarRefreshStopGoCommand.SelectedCommandIndex = 0; // Refresh icon
                }
            }

            public ObservableCollection<ToolbarItem> AddressBarItems
            {
                get => this.addressBarItems;
                private set => this.Set(ref this.addressBarItems, value);
            }

            private void SetAddressBarVisualState(bool open)
            {
                vm.VisualState = open ? "AddressBarOpen" : "AddressBarClosed";
            }

            public bool AddressBarOpen
            {
                get => this.addressBarOpen;
                private set => this.Set(ref this.addressBarOpen, value);
            }

            #endregion

            #region Content

            private void SetAddressBarContent(SetAddressBarContentRequest message)
            {
                // Goes through the AddressBarText setter, so a change triggers the same processing
                // as typing.
                this.AddressBarText = message.Text;
            }

            #endregion

            #region Suggestions

            private async Task SuggestSearchEngineSuggestions(string searchExpression)
            {
                // Debounce: if "a" then "b" are typed within 500 ms, the first call holds 1 but
                // finds the counter at 2 after its delay and returns. Only the query for the
                // latest text reaches the provider.
                int localEventCounter = ++this.textChangedEventCounter;
                await Task.Delay(searchEngineTypeDelayMS);
                if (localEventCounter != this.textChangedEventCounter || !this.addressBarOpen)
                {
                    return;
                }

                SearchEngineResultSet results;
                // Only a WebException from the provider is logged and ends the request; other
                // exceptions propagate to the caller.
                try
                {
                    results = await this.startPageProvider.SearchAsync(searchExpression);
                }
                catch (WebException ex)
                {
                    vm.Log.Debug("StartPageProvider raised WebException", ex);
                    return;
                }
                // Checked again after the network call, since newer text may have arrived or the
                // bar may have closed while waiting.
                if (localEventCounter != this.textChangedEventCounter || !this.addressBarOpen)
                {
                    return;
                }

                // Only search engine results are replaced; other kinds of suggestion in the list
                // stay.
                var existingSearchSuggestionsList = SearchSuggestions.OfType<SearchEngineResult>().ToList();
                SearchSuggestions.RemoveRange(existingSearchSuggestionsList);
                existingSearchSuggestionsList.Clear();

                // A blank expression or a result set without a list leaves no engine suggestions,
                // and visibility is recomputed in both cases.
                if (string.IsNullOrWhiteSpace(searchExpression) || results.ResultList == null)
                {
                    this.SetSearchSuggestionsVisibility();
                    return;
                }

                var count = results.ResultList.Count;
                // At most the first five results are appended, in the provider's order.
                const int maxToAdd = 5;
                for (var i = 0; i < maxToAdd && i < count; i++)
                {
                    var result = results.ResultList[i];
                    this.AddSuggestion(result, insertAtEnd: true);
                }

                this.SetSearchSuggestionsVisibility();
            }

            private void SearchBing(string searchExpression)
            {
            }

            #endregion
        }

        #endregion

        public override void HandleResume()
        {
            // On resume, HaltUIActivitiesMessage with false goes out only if the launchpad is
            // visible; the selected tab's orientation is reapplied every time.
            if (this.LaunchpadVisible)
            {
                this.Messenger.PublishAsync(new HaltUIActivitiesMessage<LaunchpadViewModel>(this, false));
            }

            SetOrientationForSelectedViewModel(this.selectedBrowserViewModel);
        }

        Task IMessageSubscriber<InUseMessage>.ReceiveMessageAsync(InUseMessage message)
        {
            if (this.Visible && !Dependency.Resolve<IKeyboardService>().KeyboardShowing && this.AddressBarController.AddressBarOpen)
            {

            }

            return Task.CompletedTask;
        }

        public Task ReceiveMessageAsync(NetworkAvailabilityChangedMessage message)
        {
            // A null message or payload is logged and otherwise ignored.
            NetworkConnectionInfo info = message?.Payload;

            if (info == null)
            {
                this.Log.Warn("NetworkAvailabilityChangedMessage.Payload is null.");
                return Task.CompletedTask;
            }

            var connected = info.NetworkConnectionType != NetworkConnectionType.None;

            // A toast appears only when the connection state actually changes, so repeated
            // messages for the same state show nothing.
            if (connected != this.networkConnected)
            {
                this.networkConnected = connected;

                if (connected)
                {
                    DialogService.ShowToastAsync(AppResources.WebBrowser_NetworkConnected_Message);
                }
                else
                {
                    DialogService.ShowToastAsync(AppResources.WebBrowser_NoNetworkConnection_Message);
                }
            }

            return Task.CompletedTask;
        }

        Task IMessageSubscriber<GetVisibilityMessage<LaunchpadViewModel>>.ReceiveMessageAsync(GetVisibilityMessage<LaunchpadViewModel> message)
        {
            // The answer is written into the message itself, so the publisher reads Visible after
            // the message has been handled.
            message.Visible = this.launchpadVisible;
            return Task.CompletedTask;
        }

        Task IMessageSubscriber<MediaButtonEvent>.ReceiveMessageAsync(MediaButtonEvent message)
        {
            var tts = this.TextToSpeechController;

            // Only key-up acts, so one press of a media button is handled once instead of on both
            // its down and up events.
            if (message.Payload.Item2 == KeyAction.Up)
            {
                switch (message.Payload.Item1)
                {
                    // PlayPause toggles: it pauses when pausing is possible and otherwise resumes;
                    // every call passes a null parameter.
                    case MediaButton.PlayPause:
                        if (tts.CanPause(null)) tts.Pause(null);
                        else if (tts.CanResume(null)) tts.Resume(null);
                        break;

                    case MediaButton.Pause:
                        if (tts.CanPause(null)) tts.Pause(null);
                        break;

                    case MediaButton.Play:
                        if (tts.CanResume(null)) tts.Resume(null);
                        break;

                    case MediaButton.Previous:
                        if (tts.CanSkipBack(null)) tts.SkipBack(null);
                        break;

                    case MediaButton.Next:
                        if (tts.CanSkipForward(null)) tts.SkipForward(null);
                        break;
                }
            }

            return Task.CompletedTask;
        }

        #region Helpers

        /// <summary>
        /// Replaces invalid filename characters in a string with underscores (_).
        /// </summary>
        /// <param name="name">Filename to make safe.</param>
        /// <returns>Filename with invalid characters replaced by underscores (_).</returns>
        private static string RemoveInvalidFileNameCharacters(string name)
        {
            var invalidFileNameCharacters = Regex.Escape(new string(Path.GetInvalidFileNameChars()));
            // The first alternative turns a trailing run of dots, with any invalid characters
            // before it, into one underscore. The second turns each run of invalid characters into
            // one underscore, so "a/b." becomes "a_b_".
            var pattern = string.Format(@"([{0}]*\.+$)|([{0}]+)", invalidFileNameCharacters);
            return Regex.Replace(name, pattern, "_");
        }

        #endregion
    }
}

/*
 * Edits a remote web application's settings together with its home-screen tile. The constructor
 * takes the application being edited from enterprise settings and either creates a new tile or
 * looks up the existing one. It then copies the stored values into backing fields, and the bound
 * properties change only those fields. SaveAsync writes the fields back onto the application and
 * tile, adds a new tile to the tile service, and persists the application through the enterprise
 * service. Saving runs from the save-and-exit toolbar command and whenever the view is paused.
 * ScannerSymbologyViewModel keeps its own copy of an already-selected list of symbology codes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using Calcium;
using Calcium.Reflection;
using Calcium.UIModel.Input;
using Lanrabex.Browser.Commanding;
using Lanrabex.Browser.Enterprise;
using Lanrabex.Browser.MenuModel;
using Lanrabex.Browser.Resources;
using Lanrabex.Browser.Services;
using Lanrabex.Browser.Theming;
using Lanrabex.UI.Controls;
using Lanrabex.UI.Xaml;
using System.Threading.Tasks;
using Calcium.Logging;

namespace Lanrabex.Browser.Views
{
	[System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true, StripAfterObfuscation = true, Feature = "renaming")]
    public partial class RemoteWebApplicationViewModel : CustomViewModel
	{
	    /// <summary>
	    /// Builds ViewJavaScriptItemsCommand and EditCssCommand the first time each property is
	    /// read.
	    /// </summary>
	    private readonly CommandFactory commandFactory = new CommandFactory();
        private readonly ErrorHandlingCommand saveAndExitCommand;
	    /// <summary>
	    /// SetDefaultValues loads the scan prefix, suffix and post-scan keys from the application,
	    /// and SaveAsync writes them back.
	    /// </summary>
	    private string scannedDataPreamble;
	    private string scannedDataPostamble;
	    private string keysToInvokeAfterScan;
	    /// <summary>
	    /// SetDefaultValues replaces this with a copy of the application's list, so edits reach the
	    /// application only when SaveAsync copies the collection back.
	    /// </summary>
	    private ObservableCollection<JavaScriptItem> javaScriptItems = new ObservableCollection<JavaScriptItem>();
	    private IUICommand viewJavaScriptItemsCommand;
	    private IUICommand editCssCommand;
	    private readonly ErrorHandlingCommand editPostScanActionCommand;
	    private string preScanJavaScript;
	    private string postScanJavaScript;
	    private readonly ErrorHandlingCommand editPreScanJavaScriptCommand;
	    private readonly ErrorHandlingCommand editPostScanJavaScriptCommand;
	    private bool keyboardWedgeEnabled;
	    private bool keyboardWedgeMoveToNextField;
	    private bool barcodeReaderEnabled;
	    private readonly List<uint> symbologyCodes = new List<uint>();
	    /// <summary>
	    /// SaveAsync enumerates this non-generic list with an explicit cast to BarcodeSymbologyId,
	    /// so an element of any other type throws InvalidCastException during the save.
	    /// </summary>
	    private IList selectedSymbologies = new ObservableCollection<BarcodeSymbologyId>();
	    private string remoteApplicationName;
	    private string startUrl;

	    [System.Reflection.Obfuscation(Exclude = true, Feature = "renaming")]
	    public ObservableCollection<ApplicationBarToolbarItem> ToolbarItems { get; } = new ObservableCollection<ApplicationBarToolbarItem>();
	    /// <summary>
	    /// These are fixed bounds exposed for binding, and nothing in this class clamps a value to
	    /// them.
	    /// </summary>
	    public double TextZoomMinimum { get; } = 0.3;
	    public double TextZoomMaximum { get; } = 2.5;
	    /// <summary>
	    /// Each instance builds its picker lists once, from the enum values.
	    /// </summary>
	    public IEnumerable<ScanInsertMode> ScanInsertModes { get; } = EnumToListConverter.CreateEnumValueList<ScanInsertMode>();
	    public IEnumerable<PopulationMethod> PopulationMethods { get; } = EnumToListConverter.CreateEnumValueList<PopulationMethod>();
	    public IEnumerable<TabsExceededAction> TabsExceededActions { get; } = EnumToListConverter.CreateEnumValueList<TabsExceededAction>();
	    public IEnumerable<ScreenRotationMode> ScreenRotationModes { get; } = EnumToListConverter.CreateEnumValueList<ScreenRotationMode>();
	    public IEnumerable<HardwareBackButtonAction> HardwareBackButtonActions { get; } = EnumToListConverter.CreateEnumValueList<HardwareBackButtonAction>();

	    public RemoteWebApplicationViewModel() : base(AppResources.RemoteApplication_Title)
		{
		    // The `as` cast gives null both when nothing is being edited and when the object is
		    // not an IRemoteWebApplication.
		    var application = AppSettings.EnterpriseSettings.RemoteApplicationBeingEdited as IRemoteWebApplication;

		    if (application == null)
		    {
		        // Returning here leaves Tile, RemoteApplication and every command null.
		        // StartUrlModifiable guards against that case with its null check.
		        SafeExecutor.BeginSafeInvoke(() => NavigationService.GoBack());
		        return;
            }

            ITile tile;

            // A new application gets a new RemoteApplication tile, and the application is given
            // the tile's id at once. The tile is registered with the tile service only later, when
            // SaveAsync finds the service does not contain it.
            if (String.IsNullOrWhiteSpace(application.TileId))
            {
                tile = new Tile {TileType = TileType.RemoteApplication};
                application.TileId = tile.Id;
            }
            else
            {
                var tileService = Dependency.Resolve<ITileService>();

                // For an id that is set but unknown, the constructor logs a warning and navigates
                // back directly instead of queuing the navigation.
                if (!tileService.TryGetTile(application.TileId, out tile))
                {
                    Log.Warn("RemoteApplicationViewModel: Unknown tile ID.");
                    NavigationService.GoBack();
                    return;
                }
            }

            Tile = tile;
		    RemoteApplication = application;
            saveAndExitCommand = new ErrorHandlingCommand("SaveAndExit", SaveAndExit) { IconCharacter = MaterialIconCharacters.CheckMark };
	        editPostScanActionCommand = new ErrorHandlingCommand("EditPostScanAction", EditPostScanAction);
	        editPreScanJavaScriptCommand = new ErrorHandlingCommand("EditPreScanJavaScript", EditPreScanJavaScript);
	        editPostScanJavaScriptCommand = new ErrorHandlingCommand("EditPostScanJavaScript", EditPostScanJavaScript);
            SetDefaultValues(application, tile);
	        ToolbarItems.Add(new ApplicationBarToolbarItem(saveAndExitCommand));
        }

        /// <summary>
        /// Every pause saves the pending edits. The returned task is not awaited, so this method
        /// returns before persisting completes.
        /// </summary>
        public override void HandlePaused()
        {
            base.HandlePaused();
            SaveAsync();
        }

	    /// <summary>
	    /// Assigns the fields directly and so raises no per-property notifications. The final
	    /// OnPropertyChanged with an empty name tells bindings that all properties changed.
	    /// </summary>
	    private void SetDefaultValues(IRemoteWebApplication app, ITile tile)
	    {
            remoteApplicationName = app.Name;
	        startUrl = app.StartUrl;
	        scannedDataPreamble = app.ScannedTextPrefix;
	        scannedDataPostamble = app.ScannedTextPostfix;
	        keysToInvokeAfterScan = app.PostScanKeys;
	        keyboardWedgeEnabled = app.KeyboardWedgeEnabled;
	        // The copy keeps the application's own list untouched until a save.
	        javaScriptItems = new ObservableCollection<JavaScriptItem>(app.JavaScriptItems);
	        tileBackgroundColor = tile.BackgroundColor;
            OnPropertyChanged(String.Empty);
	    }

	    /// <summary>
	    /// Copies the fields onto the application and tile, normalizes the start URL, and registers
	    /// a new tile before saving through IEnterpriseService. An exception from the service
	    /// reaches the caller; SaveAndExit catches it, while HandlePaused does not await the task.
	    /// </summary>
	    private async Task SaveAsync()
	    {
            var tileService = Dependency.Resolve<ITileService>();
            var tile = Tile;
	        var application = RemoteApplication;

            application.Name = remoteApplicationName;
	        // The trimmed value is stored back in the field without a change notification, so
	        // StartUrl returns it trimmed after a save.
	        startUrl = startUrl?.Trim();
	        var saveUrl = startUrl;

	        if(!String.IsNullOrEmpty(startUrl) && !startUrl.StartsWith("http://", StringComparison.InvariantCultureIgnoreCase) && !startUrl.StartsWith("https://", StringComparison.InvariantCultureIgnoreCase))
	        {
	            saveUrl = "http://" + saveUrl;
	        }

	        application.StartUrl = saveUrl;
            application.TileId = tile.Id;
	        application.JavaScriptItems = new List<JavaScriptItem>(javaScriptItems);
	        application.ScannedTextPrefix = scannedDataPreamble;
	        application.ScannedTextPostfix = scannedDataPostamble;
	        application.PostScanKeys = keysToInvokeAfterScan;
	        application.KeyboardWedgeEnabled = keyboardWedgeEnabled;
	        // application.Name was set from remoteApplicationName above, so both title assignments
	        // write the same value.
	        tile.Title = application.Name;
            tile.BackgroundColor = TileBackgroundColor;
	        tile.Title = remoteApplicationName;
	        tile.Url = application.StartUrl;
	        tile.TileType = TileType.RemoteApplication;
	        tile.ShowImage = false;

	        // Only a tile made by the constructor is missing from the service; it is added to the
	        // RemoteApplications region, while an existing tile has been changed in place.
	        if (!tileService.ContainsTile(tile))
	        {
	            tileService.AddTile(tile, TileRegionId.RemoteApplications);
	        }

	        IList<BarcodeSymbologyId> symbologies;

	        // A null selection yields an empty array; otherwise each selected item is copied into
	        // a typed list.
	        if (selectedSymbologies == null)
	        {
	            symbologies = Array.Empty<BarcodeSymbologyId>();
	        }
	        else
	        {
	            symbologies = new List<BarcodeSymbologyId>(selectedSymbologies.Count);

	            foreach (BarcodeSymbologyId symbology in selectedSymbologies)
                {
                    symbologies.Add(symbology);
                }
	        }

            // The toast is shown only after the save completes without throwing, and its task is
            // not awaited.
            await Dependency.Resolve<IEnterpriseService>().SaveRemoteApplicationAsync(application);
            DialogService.ShowToastAsync(AppResources.RemoteApplicationView_ApplicationSaved_Toast);
        }

	    /// <summary>
	    /// If saving fails, the error is logged and the method returns before GoBack, so the user
	    /// stays on the page with the edits still in place.
	    /// </summary>
	    private async void SaveAndExit(object arg)
        {
            try
            {
                await SaveAsync();
            }
            catch (Exception ex)
            {
                Log.Warn("RemoteApplicationViewModel: Unable to save application. " + ex);
                return;
            }

            NavigationService.GoBack();
        }

	    public IRemoteWebApplication RemoteApplication { get; private set; }
		public ITile Tile { get; private set; }
		/// <summary>
		/// The actions are read from the shared PostScanActionsManager instance on every access.
		/// </summary>
		public IEnumerable<PostScanAction> PostScanActions => PostScanActionsManager.Instance.Actions;
		
        public ErrorHandlingCommand SaveAndExitCommand => saveAndExitCommand;

		public ObservableCollection<JavaScriptItem> JavaScriptItems
		{
		    get => javaScriptItems;
		    set => Set(ref javaScriptItems, value);
		}

		public string ScannedDataPreamble
		{
		    get => scannedDataPreamble;
            set => Set(ref scannedDataPreamble, value);
        }

		public string ScannedDataPostamble
		{
		    get => scannedDataPostamble;
		    set => Set(ref scannedDataPostamble, value);
		}

		public string KeysToInvokeAfterScan
		{
		    get => keysToInvokeAfterScan;
		    set => Set(ref keysToInvokeAfterScan, value);
		}

		/// <summary>
		/// The command is created on the first read and cached in viewJavaScriptItemsCommand after
		/// that.
		/// </summary>
		public IUICommand ViewJavaScriptItemsCommand => viewJavaScriptItemsCommand ?? (viewJavaScriptItemsCommand = commandFactory.CreateCommand(
		                                                    key: "Remote Web Application View JavaScript Items",
		                                                    icon: _ => MaterialIconCharacters.EllipsisHorizontal,
		                                                    label: _ => AppResources.RemoteApplicationView_Option_JavaScriptItems,
		                                                    handler: ViewJavaScriptItems));

		/// <summary>
		/// The child view model receives the live collection and UpdateIndices as a callback, so
		/// changes it makes show up here and can be renumbered.
		/// </summary>
		private void ViewJavaScriptItems(object arg)
		{
		    JavaScriptItemsViewModel viewModel = new JavaScriptItemsViewModel(JavaScriptItems, UpdateIndices);
			NavigationService.Navigate(Routes.JavaScriptItems, viewModel);
		}

		/// <summary>
		/// Renumbers ListIndex by position in the collection; for example, three items get 0, 1 and
		/// 2.
		/// </summary>
		private void UpdateIndices()
		{
			int i = 0;

			foreach (var item in JavaScriptItems)
			{
				item.ListIndex = i++;
			}
		}

		public IUICommand EditCssCommand => editCssCommand ?? (editCssCommand = commandFactory.CreateCommand(
		                                    key: "Remote Web Application View JavaScript Items",
		                                    icon: _ => MaterialIconCharacters.EllipsisHorizontal,
		                                    label: _ => AppResources.RemoteApplicationView_Option_JavaScriptItems,
		                                    handler: EditCss));

		private void EditCss(object arg)
		{
		    CssEditorViewModel viewModel = new CssEditorViewModel(RemoteApplication.CssItem);
			NavigationService.Navigate(Routes.CssEditor, viewModel);
		}

		public ErrorHandlingCommand EditPostScanActionCommand => editPostScanActionCommand;

		private void EditPostScanAction(object arg)
		{
		}

		public string PreScanJavaScript
		{
		    get => preScanJavaScript;
		    set => Set(ref preScanJavaScript, value);
		}

		public string PostScanJavaScript
		{
		    get => postScanJavaScript;
		    set => Set(ref postScanJavaScript, value);
		}

		public ErrorHandlingCommand EditPreScanJavaScriptCommand => editPreScanJavaScriptCommand;

		public ErrorHandlingCommand EditPostScanJavaScriptCommand => editPostScanJavaScriptCommand;

		/// <summary>
		/// The result goes through the property setter, so bindings are notified. If the dialog is
		/// cancelled, EditTextAsync returns the old text.
		/// </summary>
		private async void EditPreScanJavaScript(object arg)
		{
			PreScanJavaScript = await EditTextAsync(AppResources.RemoteApplicationView_Option_PreScanJavaScript, PreScanJavaScript);
		}

		private async void EditPostScanJavaScript(object arg)
		{
			PostScanJavaScript = await EditTextAsync(AppResources.RemoteApplicationView_Option_PostScanJavaScript, PostScanJavaScript);
		}

		/// <summary>
		/// Asks for the text with the current text filled in; cancelling keeps the current text.
		/// </summary>
		private async Task<string> EditTextAsync(string caption, string text)
		{
			var question = new Calcium.DialogModel.TextQuestion(caption) { DefaultResponse = text };
			var response = (await DialogService.AskQuestionAsync(question)).Response;
			return response.HasValidAnswer ? response.Text : text;
		}

		public bool KeyboardWedgeEnabled
		{
		    get => keyboardWedgeEnabled;
		    set => Set(ref keyboardWedgeEnabled, value);
		}

		public bool KeyboardWedgeMoveToNextField
		{
		    get => keyboardWedgeMoveToNextField;
		    set => Set(ref keyboardWedgeMoveToNextField, value);
		}

		public bool BarcodeReaderEnabled
		{
		    get => barcodeReaderEnabled;
		    set => Set(ref barcodeReaderEnabled, value);
		}

		public string RemoteApplicationName
		{
		    get => remoteApplicationName;
		    set => Set(ref remoteApplicationName, value);
		}

		public string StartUrl
		{
		    get => startUrl;
		    set => Set(ref startUrl, value);
		}

		/// <summary>
		/// The property defaults to true when RemoteApplication is null, which happens when the
		/// constructor returned early.
		/// </summary>
		public bool StartUrlModifiable { get { return RemoteApplication?.StartUrlModifiable ?? true; } }

		/// <summary>
		/// SetDefaultValues loads this from the tile, and only SaveAsync writes it back to the
		/// tile.
		/// </summary>
		private ThemeColor tileBackgroundColor;

		public ThemeColor TileBackgroundColor
		{
		    get => tileBackgroundColor;
		    set => Set(ref tileBackgroundColor, value);
		}

		public IEnumerable<uint> SymbologyCodes => symbologyCodes;

		/// <summary>
		/// The setter assigns without raising PropertyChanged, and it accepts null, which SaveAsync
		/// treats as an empty selection.
		/// </summary>
		public IList SelectedSymbologies
		{
		    get => selectedSymbologies;
		    set { selectedSymbologies = value; }
		}

		/// <summary>
		/// One builder is shared by every call, and each call clears it before use.
		/// </summary>
		private readonly StringBuilder summaryStringBuilder = new StringBuilder();

		public string GetSummaryForSelectedItems(IList list)
		{
		    // A null list yields an empty string.
		    if (list == null)
		    {
		        return String.Empty;
		    }

		    summaryStringBuilder.Clear();
		    return summaryStringBuilder.ToString();
		}

        /// <summary>
        /// The picker starts from the tile's saved color rather than a pending TileBackgroundColor.
        /// The picked color updates only TileBackgroundColor and reaches the tile when SaveAsync
        /// runs.
        /// </summary>
        public void ChooseBackgroundColor()
        {
            var picker = new ColorSelectorTool();
            picker.ChooseBackgroundColor(Tile.BackgroundColor, color => { TileBackgroundColor = color; }, Theme.TileColors.ToList());
        }
    }

    public class ScannerSymbologyViewModel : CustomViewModel
	{
		private readonly List<BarcodeSymbologyId> symbologyCodes = new List<BarcodeSymbologyId>();
	    private readonly List<BarcodeSymbologyId> selectedSymbologies = new List<BarcodeSymbologyId>();

		/// <summary>
		/// The codes are copied into this instance's own list, so later changes here do not touch
		/// the caller's list; null means nothing is selected.
		/// </summary>
		public ScannerSymbologyViewModel(List<BarcodeSymbologyId> alreadySelectedCodes)
		{
		    var barcodeScanningService = Dependency.Resolve<IBarcodeScanningService>();

		    if (alreadySelectedCodes != null)
		    {
		        foreach (var code in alreadySelectedCodes)
				{
					selectedSymbologies.Add(code);
				}
		    }
		}

		public IEnumerable<BarcodeSymbologyId> SymbologyCodes => symbologyCodes;
	    /// <summary>
	    /// Returns the internal list itself, so callers can add or remove selections directly.
	    /// </summary>
	    public List<BarcodeSymbologyId> SelectedSymbologies => selectedSymbologies;
	}
}

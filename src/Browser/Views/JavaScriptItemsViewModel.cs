/*
 * Manages an editable list of JavaScript items that is shown with a toolbar of add, undo and help
 * commands. Removing items from the collection records an undo step that can put the item back.
 * Adding goes through a template selector: the view model stores a ListViewArgs, navigates to the
 * selector with itself as provider, and the chosen template becomes a new item that opens in the
 * editor. The save action runs whenever the view is paused.
 */
namespace Lanrabex.Browser.Views;

using System.Collections.Generic;
using System.Collections.ObjectModel;
using Calcium;
using Calcium.ComponentModel;
using Calcium.UIModel.Input;
using Calcium.UndoModel;
using Lanrabex.Browser.Commanding;
using Lanrabex.Browser.Enterprise;
using Lanrabex.Browser.Resources;
using Lanrabex.UI.Controls;
using Lanrabex.UI.Xaml;


[System.Reflection.Obfuscation(Exclude = true, Feature="renaming", ApplyToMembers=true)]
public class JavaScriptItemsViewModel : CustomViewModel, IProvider<ListViewArgs>
{
    private readonly CommandFactory commandFactory = new CommandFactory();
    private readonly UndoService undoService = new UndoService();
    private readonly System.Action saveAction;

    /// <summary>
    /// Static, so it is shared by every instance and keeps counting for the life of the process.
    /// For example, the first item created gets the suffix 1 and the next gets 2, whichever list
    /// created the first one.
    /// </summary>
    private static int templateNameCounter = 0;

    private StyleableCommand undoCommand;

    public JavaScriptItemsViewModel(System.Collections.ObjectModel.ObservableCollection<JavaScriptItem> items, System.Action saveAction)
        : base( () => AppResources.JavaScriptItems_Title)
    {
		JavaScriptItems = AssertArg.IsNotNull(items, nameof(items));
		// This subscription is what makes deletions made anywhere on the collection undoable.
		items.CollectionChanged += HandleJavaScriptItemsCollectionChanged;

        this.saveAction = saveAction;

        // Field initializers such as commandFactory and toolbarItems run before this constructor
        // body, even though toolbarItems is declared further down. Reading these properties here
        // therefore creates each command once, in the toolbar order add, undo, help.
        toolbarItems.Add(new ApplicationBarToolbarItem(AddNewCommand));
        toolbarItems.Add(new ApplicationBarToolbarItem(UndoCommand));
        toolbarItems.Add(new ApplicationBarToolbarItem(HelpCommand));
    }


    private void HandleJavaScriptItemsCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
    {
		// Only removals are recorded, and only the first removed item is kept. Undo inserts the
		// item at its old index when it is missing. That insert raises an Add, which this handler
		// ignores, so undoing does not create a new undo step.
		if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Remove)
		{
            var lastRemovedItem = (JavaScriptItem)e.OldItems[0];
            var index = e.OldStartingIndex;
            var undoableUnit = new UndoableUnit<object>(_ =>
            {
                JavaScriptItems.Remove(lastRemovedItem);
            },
            _ =>
            {
                if (!JavaScriptItems.Contains(lastRemovedItem))
                {
                    JavaScriptItems.Insert(index, lastRemovedItem);
                }
            },
            AppResources.Global_Phrase_Delete);

            // The undo command is then refreshed so that its enabled state follows CanUndo.
            undoService.PerformUnit(undoableUnit);

            RefreshCommands();
		}
    }

    public IList<JavaScriptItem> JavaScriptItems { get; }

    /// <summary>
    /// Saving happens on pause; when no save action was given, this does nothing.
    /// </summary>
    public override void HandlePaused()
    {
        saveAction?.Invoke();
    }

	public void HandleItemClick(JavaScriptItem item)
	{
        var viewModel = new JavaScriptEditorViewModel(item);
        NavigationService.Navigate(Routes.JavaScriptEditor, viewModel);
	}

    public IUICommand UndoCommand
    {
        get
        {
            if (this.undoCommand == null)
            {
                this.undoCommand = this.commandFactory.CreateCommand(
                    "URL Permissions Undo",
                    (arg) => MaterialIconCharacters.Undo,
                    (arg) => AppResources.Global_Phrase_Undo,
                    Undo,
                    CanUndo);
            }

            return this.undoCommand;
        }
    }

    private void Undo(object arg)
    {
        this.undoService.Undo();
        // Undoing can empty the undo stack, so the command's enabled state is refreshed afterward.
        undoCommand.RefreshAsync();
    }

    private bool CanUndo(object arg)
    {
        return undoService.CanUndo();
    }

    public ApplicationBarMode ApplicationBarMode { get; set; }

    #region Add New

    [System.Reflection.Obfuscation(Exclude = true)]
    private IUICommand addNewCommand;

    public IUICommand AddNewCommand
    {
        get
        {
            if (this.addNewCommand == null)
            {
                this.addNewCommand = this.commandFactory.CreateCommand(
                    "Add New JavaScript Item",
                    (arg) => MaterialIconCharacters.NewItem,
                    (arg) => AppResources.Global_Phrase_New,
                    AddNew
                );
            }

            return this.addNewCommand;
        }
    }

    /// <summary>
    /// Lists the templates from the resolved template service. Picking one creates an item that
    /// copies the template's content and execution event, with a name made of the template name, a
    /// space and the next counter value, for example "&lt;name&gt; 3".
    /// </summary>
    private void AddNew(object arg)
    {
        var templateService = Dependency.Resolve<IJavaScriptTemplateService>();

        var viewModel = new ListViewArgs(templateService.Templates, (obj) =>
        {
            var template = (JavaScriptTemplate)obj;

            var item = new JavaScriptItem
            {
                Name =  template.Name + " " + ++templateNameCounter,
                Content = template.Content,
                ExecutionEvent = template.ExecutionEvent
            };

            var editorViewModel = new JavaScriptEditorViewModel(item);
            // The item joins the list before the editor opens, so it stays in the list however the
            // editor is left.
            JavaScriptItems.Add(item);

            NavigationService.Navigate(Routes.JavaScriptEditor, editorViewModel);
        },
        () => AppResources.JavaScriptEditor_SelectTemplate_Title)
        // For some strange reason, the new JavaScript Editor view appears to visit to history stack even when the 
        // NoHistory property is set to true, so set these flags explicitly in the view models for now
        {
            NoHistory = true
        };

        // Stored in a field so that ProvidedItem can hand it to the selector view.
        this.listViewArgs = viewModel;

        // We rely on the provider for the parent view model (which is normally the one that 
        // navigates to the current view model), so we must pass our own view model in this case.
        NavigationService.Navigate(Routes.JavaScriptTemplateSelector, this);
    }

    private void RefreshCommands()
    {
        this.undoCommand?.RefreshAsync();
    }
    #endregion

    private readonly ObservableCollection<ApplicationBarToolbarItem> toolbarItems
        = new ObservableCollection<ApplicationBarToolbarItem>();

    public ObservableCollection<ApplicationBarToolbarItem> ToolbarItems
    {
        get { return this.toolbarItems; }
    }

    private readonly ObservableCollection<ApplicationBarMenuItem> menuItems
        = new ObservableCollection<ApplicationBarMenuItem>();

    public ObservableCollection<ApplicationBarMenuItem> MenuItems
    {
        get { return this.menuItems; }
    }

    public void HandleItemDismissed(int itemIndex)
    {
    }

    #region Help
    [System.Reflection.Obfuscation(Exclude = true)]
    private IUICommand helpCommand;

    public IUICommand HelpCommand
    {
        get
        {
            if (helpCommand == null)
            {
                helpCommand = commandFactory.CreateCommand(
                    "JavaScript Items Help",
                    (arg) => MaterialIconCharacters.Help,
                    (arg) => AppResources.Global_Phrase_Help,
                    Help
                );
            }

            return helpCommand;
        }
    }

    private void Help(object arg)
    {
        this.DialogService.ShowMessageAsync(AppResources.JavaScriptItems_Help_Body, AppResources.Global_Phrase_Help);
    }
    #endregion

    #region ListViewArgs

    [System.Reflection.Obfuscation(Exclude = true)]
    private ListViewArgs listViewArgs;

    ListViewArgs IProvider<ListViewArgs>.ProvidedItem
    {
        get { return listViewArgs; }
    }
    #endregion
}

/*
 * Edits a caller-owned collection of UrlRule objects, offers add, undo and help on the toolbar,
 * and calls the saveAction callback to persist whenever the view pauses. Undo history comes from
 * watching the collection: each removal is recorded as an undoable unit together with its
 * position, and any other kind of change clears the history. The command properties create their
 * commands lazily, but the constructor reads all three when filling the toolbar, so the commands
 * exist from construction on.
 */
namespace Lanrabex.Browser.Views
{
    using System;
    using System.Collections.Generic;
    using Calcium;
    using Calcium.UIModel.Input;
    using Lanrabex.UI.Controls;
    using Lanrabex.UI.Xaml;
    using Lanrabex.Browser.Commanding;
    using Lanrabex.Browser.Enterprise;
    using Lanrabex.Browser.Resources;
    using Calcium.UndoModel;

    public class UrlRulesViewModel : CustomViewModel
    {
        private readonly CommandFactory commandFactory = new CommandFactory();
        private readonly Action saveAction;
        private StyleableCommand undoCommand;
        private readonly UndoService undoService = new UndoService();
        private StyleableCommand addUrlRuleCommand;
        private IUICommand helpCommand;

        private readonly System.Collections.ObjectModel.ObservableCollection<ApplicationBarToolbarItem> toolbarItems = new System.Collections.ObjectModel.ObservableCollection<ApplicationBarToolbarItem>();
        private readonly System.Collections.ObjectModel.ObservableCollection<ApplicationBarMenuItem> menuItems = new System.Collections.ObjectModel.ObservableCollection<ApplicationBarMenuItem>();

        public UrlRulesViewModel(System.Collections.ObjectModel.ObservableCollection<UrlRule> items, Action saveAction)
            : base(() => AppResources.UrlRules_Title)
        {
            UrlRules = AssertArg.IsNotNull(items, nameof(items));
            // The handler is attached to the caller's collection, so removals made by any code
            // holding that collection become undoable, not only those made through this view.
            items.CollectionChanged += this.HandleUrlRulesCollectionChanged;

            this.saveAction = saveAction;
            this.toolbarItems.Add(new ApplicationBarToolbarItem(this.AddNewCommand));
            this.toolbarItems.Add(new ApplicationBarToolbarItem(this.UndoCommand));
            this.toolbarItems.Add(new ApplicationBarToolbarItem(this.HelpCommand));
        }

        private void HandleUrlRulesCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Remove)
            {
                // Only the first removed item and its starting index are kept, which covers
                // single-item removals.
                var lastRemovedItem = (UrlRule)e.OldItems[0];
                var index = e.OldStartingIndex;
                // When run, the first action finds the item already gone, so Remove changes
                // nothing and raises no event. The second action reinserts the item at its old
                // index unless it is already back; that insert raises an Add change, which this
                // handler treats like any non-removal and clears the history.
                var undoableUnit = new UndoableUnit<object>(
                    _ => this.UrlRules.Remove(lastRemovedItem),
                    _ =>
                        {
                            if (!this.UrlRules.Contains(lastRemovedItem))
                            {
                                this.UrlRules.Insert(index, lastRemovedItem);
                            }
                        },
                    AppResources.Global_Phrase_Delete);

                this.undoService.PerformUnit(undoableUnit);
                RefreshCommands();
            }
            else
            {
                // Adds, replacements, moves and resets all land here and clear the history, after
                // which the undo command re-evaluates whether it can run.
                this.undoService.Clear();
                RefreshCommands();
            }
        }

        public IList<UrlRule> UrlRules { get; }

        public override void HandlePaused()
        {
            // saveAction may be null, in which case pausing saves nothing.
            this.saveAction?.Invoke(); // Save state
        }

        public void PerformClick(object vm, object item)
        {
            
        }

        public IUICommand UndoCommand
        {
            get
            {
                if (this.undoCommand == null)
                {
                    this.undoCommand = this.commandFactory.CreateCommand("URL Permissions Undo" /* Do not localize. Used internally to identify context. */,
                        _ => MaterialIconCharacters.Undo,
                        _ => AppResources.Global_Phrase_Undo,
                        this.Undo,
                        this.CanUndo);
                }

                return this.undoCommand;
            }
        }

        /// <summary>
        /// Refreshing after the undo lets the command re-query CanUndo, which returns false once
        /// the history is empty.
        /// </summary>
        private void Undo(object arg)
        {
            this.undoService.Undo();
            this.undoCommand.RefreshAsync();
        }

        private bool CanUndo(object arg)
        {
            return this.undoService.CanUndo();
        }

        public ApplicationBarMode ApplicationBarMode { get; set; }

        public IUICommand AddNewCommand
        {
            get
            {
                return this.addUrlRuleCommand ?? (this.addUrlRuleCommand = this.commandFactory.CreateCommand("Add URL Rule", // Do not localize. Used internally to identify context.
                           _ => MaterialIconCharacters.NewItem,
                           _ => AppResources.Global_Phrase_New,
                           this.AddUrlRule));
            }
        }

        private void AddUrlRule(object arg)
        {
            var newRule = new UrlRule();
            // Adding raises an Add change, so the handler clears the undo history before
            // RefreshCommands updates the undo command.
            this.UrlRules.Add(newRule);
            RefreshCommands();
        }

        private void RefreshCommands()
        {
            // The null check covers a call made before UndoCommand has been read.
            this.undoCommand?.RefreshAsync();
        }

        public System.Collections.ObjectModel.ObservableCollection<ApplicationBarToolbarItem> ToolbarItems => toolbarItems;

        public System.Collections.ObjectModel.ObservableCollection<ApplicationBarMenuItem> MenuItems => menuItems;

        public void HandleItemDismissed(int itemIndex)
        {
            
        }

        public IUICommand HelpCommand
        {
            get
            {
                if (this.helpCommand == null)
                {
                    this.helpCommand = this.commandFactory.CreateCommand(
                        "URL Permissions Help", // Do not localize. Used internally to identify context.
                        _ => MaterialIconCharacters.Help,
                        _ => AppResources.Global_Phrase_Help,
                        this.Help);
                }

                return this.helpCommand;
            }
        }

        private void Help(object arg)
        {
            // Shows the localized help text with the localized Help phrase as its title.
            DialogService.ShowMessageAsync(AppResources.UrlRules_Help_Body, AppResources.Global_Phrase_Help);
        }
    }
}

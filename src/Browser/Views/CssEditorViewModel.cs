/*
 * Backs the CSS editor for a single CssItem and offers an Import menu item that loads a file
 * chosen by the user into the item's content. The constructor adds the import command to
 * MenuItems, and ToolbarItems starts empty. An import asks a file picker for a path and reads the
 * whole file as text. It then replaces or appends to the existing content, depending on the user's
 * answer, and enables the item.
 */
using Calcium;
using Calcium.Reflection;
using Lanrabex.Browser.Commanding;
using Lanrabex.Browser.Controls;
using Lanrabex.Browser.Enterprise;
using Lanrabex.Browser.Resources;
using Lanrabex.Browser.UI;
using Lanrabex.UI.Controls;
using Lanrabex.UI.Xaml;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Reflection;

namespace Lanrabex.Browser.Views
{
    [Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
    public class CssEditorViewModel : CustomViewModel
    {
        public CssItem Item { get; }

        private readonly CommandFactory commandFactory = new CommandFactory();

        public IEnumerable<ScriptExecutionEvent> ScriptExecutionEvents { get; } = EnumToListConverter.CreateEnumValueList<ScriptExecutionEvent>();

        public CssEditorViewModel(CssItem item) : base(() => AppResources.CssEditor_Title)
        {
            this.Item = item;

            var importButton = new ApplicationBarMenuItem(ImportCommand);
            menuItems.Add(importButton);
        }

        private readonly ObservableCollection<ApplicationBarToolbarItem> toolbarItems = new ObservableCollection<ApplicationBarToolbarItem>();
        public ObservableCollection<ApplicationBarToolbarItem> ToolbarItems => toolbarItems;

        private readonly ObservableCollection<ApplicationBarMenuItem> menuItems = new ObservableCollection<ApplicationBarMenuItem>();
        public ObservableCollection<ApplicationBarMenuItem> MenuItems => menuItems;

        public ApplicationBarMode ApplicationBarMode { get; set; }

        private StyleableCommand importCommand;

        /// <summary>
        /// Created on the first read, which happens in the constructor, so the menu item and every
        /// later reader share one instance.
        /// </summary>
        public StyleableCommand ImportCommand => 
            importCommand ?? (importCommand = commandFactory.CreateCommand("Import CSS", _ => MaterialIconCharacters.Input, _ => AppResources.Global_Import, Import));

        async void Import(object arg)
        {
            await SafeExecutor.ExecuteSafelyAsync(async () =>
            {
                var picker = Dependency.Resolve<IFilePicker>();
                picker.DefaultFileName = "Import.css";
                // The picker opens in the last directory recorded under recentDirectoryKey, and a
                // cancelled pick gives a null or blank name, which ends the import.
                var fileName = await picker.ChooseFileAsync(FilePickerExtensions.GetRecentDirectory(recentDirectoryKey));

                if (string.IsNullOrWhiteSpace(fileName))
                    return;

                string result;

                try
                {
                    // A read failure is logged at info level and ends the import without changing
                    // the item.
                    result = File.ReadAllText(fileName);
                }
                catch (Exception exc)
                {
                    Log.Info("Unable to pick and read file in CSS editor.", exc);
                    return;
                }

                var doReplace = true;

                // The question is asked only when there is existing non-whitespace content;
                // otherwise the file text simply replaces it.
                if (!string.IsNullOrWhiteSpace(Item.Content))
                {
                    doReplace = await DialogService.AskYesNoQuestionAsync(AppResources.Import_ReplaceContentQuestion_Body);
                }

                if (doReplace)
                {
                    Item.Content = result;
                }
                else
                {
                    // Declining appends the file text directly after the existing content with no
                    // separator, so "a{}" followed by "b{}" gives "a{}b{}".
                    Item.Content = Item.Content + result;
                }

                // The item is enabled after either path, whatever its earlier state.
                Item.Enabled = true;
            });
        }

        private const string recentDirectoryKey = "CssEditor";
    }
}

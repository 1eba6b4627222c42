/*
 * View model for editing a JavaScriptItem, exposing every ScriptExecutionEvent value for selection
 * and a menu holding a single import command. Import lets the user pick a file, which is then read
 * and stripped of invisible Unicode whitespace. Existing non-blank content triggers a
 * replace-or-append question, and the item ends up enabled.
 */
using Calcium.Logging;
using Lanrabex.Browser.Commanding;
using Lanrabex.Browser.Controls;
using Lanrabex.Browser.Enterprise;
using Lanrabex.Browser.Resources;
using Lanrabex.Browser.UI;
using Lanrabex.UI.Controls;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using UIModel = Lanrabex.UI.Xaml;

namespace Lanrabex.Browser.Views
{
    [System.Reflection.Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
    public class JavaScriptEditorViewModel : CustomViewModel
    {
        public JavaScriptItem Item { get; }

        private const string recentDirectoryKey = "JavaScriptEditor";

        private readonly CommandFactory commandFactory = new CommandFactory();

        /// <summary>
        /// Lists every value of the enum, for binding to a picker.
        /// </summary>
        public IEnumerable<ScriptExecutionEvent> ScriptExecutionEvents { get; } = Calcium.Reflection.EnumToListConverter.CreateEnumValueList<ScriptExecutionEvent>();

        public JavaScriptEditorViewModel(JavaScriptItem item) : base(() => AppResources.JavaScriptEditor_Title)
        {
            Item = item;

            var importMenuItem = new ApplicationBarMenuItem(ImportCommand);
            menuItems.Add(importMenuItem);
        }

        public ObservableCollection<ApplicationBarToolbarItem> ToolbarItems => toolbarItems;
        private readonly ObservableCollection<ApplicationBarToolbarItem> toolbarItems = new ObservableCollection<ApplicationBarToolbarItem>();

        public ObservableCollection<ApplicationBarMenuItem> MenuItems => menuItems;
        private readonly ObservableCollection<ApplicationBarMenuItem> menuItems = new ObservableCollection<ApplicationBarMenuItem>();
        public ApplicationBarMode ApplicationBarMode { get; set; }


        private UIModel.StyleableCommand importCommand;

        public UIModel.StyleableCommand ImportCommand
        {
            get
            {
                // Created lazily on first access; the constructor reads it to build the menu item,
                // so it always exists after construction.
                return importCommand ?? (importCommand = commandFactory.CreateCommand("Import JavaScript", icon: x => MaterialIconCharacters.Input, label: x => AppResources.Global_Import, Import));
            }
        }

        private string CleanInvisibleWhitespace(string text)
        {
            const string invisibleCharsPattern = @"[\u2000-\u200F\u2028\u2029\u202F\u205F\u3000]";
            return System.Text.RegularExpressions.Regex.Replace(text, invisibleCharsPattern, "");
        }



        /// <summary>
        /// Any exception from the body is handled by SafeExecutor rather than escaping this async
        /// void handler.
        /// </summary>
        private async void Import(object arg)
        {
            await SafeExecutor.ExecuteSafelyAsync
                (
                    async () =>
                    {
                        IFilePicker filePicker = Calcium.Dependency.Resolve<IFilePicker>();
                        filePicker.DefaultFileName = "Import.js";
                        // The picker starts in the directory remembered under this editor's key.
                        var initialFilePath = await filePicker.ChooseFileAsync(FilePickerExtensions.GetRecentDirectory(recentDirectoryKey));

                        // A cancelled pick or blank path leaves the item untouched.
                        if (string.IsNullOrWhiteSpace(initialFilePath))
                        {
                            return;
                        }

                        string importingContent;

                        // Read failures are logged at info level and return before anything
                        // changes.
                        try
                        {
                            importingContent = File.ReadAllText(initialFilePath);
                        }
                        catch (Exception ex)
                        {
                            Log.Info($"Unable to pick and read file", ex);
                            return;
                        }

                        var cleanedContent = CleanInvisibleWhitespace(importingContent);

                        bool replace = true;

                        // Only asks when there is non-blank content; empty or whitespace-only
                        // content is simply replaced.
                        if (!string.IsNullOrWhiteSpace(Item.Content))
                        {
                            replace = await DialogService.AskYesNoQuestionAsync(AppResources.Import_ReplaceContentQuestion_Body);
                        }

                        if (replace)
                        {
                            Item.Content = cleanedContent;
                        }
                        else
                        {
                            // Appends with no separator: "a();" plus "b();" gives "a();b();".
                            Item.Content += cleanedContent;
                        }

                        // Runs after either branch, so importing always enables the item.
                        Item.Enabled = true;
                    }
                );
        }
    }
}

/*
 * Drives the favourites tab: it shows a filtered and sorted copy of the folder groups held by
 * FavouritesSingleton, and lets the user add and rename folders, select and delete nodes, and edit
 * bookmarks. LoadContent rebuilds the displayed FolderGroups from the store after changes, while
 * the changes themselves are made on the store (SystemGroups) and saved. Mode switches between
 * Normal and SelectBookmarks, swapping the toolbar command set and the nodes' Selectable flags;
 * leaving the tab or its host, or pressing back, exits selection mode. Deletes and bookmark edits
 * go through an UndoService as do/undo pairs.
 */
#region Using Directives

using Calcium;
using Calcium.Collections;
using Calcium.ComponentModel;
using Calcium.DialogModel;
using Calcium.Logging;
using Calcium.Messaging;
using Calcium.MissingTypes.System.Windows.Input;
using Calcium.Reflection;
using Calcium.UIModel.Input;
using Calcium.UndoModel;
using Lanrabex.Browser.ApplicationModel;
using Lanrabex.Browser.BrowserModel;
using Lanrabex.Browser.Commanding;
using Lanrabex.Browser.Enterprise;
using Lanrabex.Browser.Favourites;
using Lanrabex.Browser.MenuModel;
using Lanrabex.Browser.Resources;
using Lanrabex.Browser.Views.Favourites;
using Lanrabex.UI.Controls;
using Lanrabex.UI.Xaml;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;

#endregion

namespace Lanrabex.Browser.Views
{
	public partial class FavouritesViewModel : TabViewModel, IMessageSubscriber<BackKeyPressedEvent>, IPivotItem
	{
		[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
		public enum BookmarksViewMode
		{
			Normal,
			SelectBookmarks
		}

		/// <summary>
		/// Position record used to restore deleted nodes on undo. For a removed folder,
		/// IndexInGroup is its index in SystemGroups and Group is null; for a removed bookmark,
		/// IndexInGroup is its index within Group.
		/// </summary>
		class FolderNodeInfo
		{
			public int IndexInGroup { get; set; }
			public GroupedList<ITreeNode> Group { get; set; }
		}

		readonly UndoService undoService = new UndoService();
		
		/// <summary>
		/// Set by a field initializer, so it exists before the constructor body runs and before
		/// SortByCommand is first read there.
		/// </summary>
		CommandFactory commandFactory = new CommandFactory(null);
		
		/// <summary>
		/// Every command list below is gathered here so UpdateCommands can refresh them all in one
		/// pass; a command held in several lists is refreshed once per list.
		/// </summary>
		private List<IEnumerable<IUICommand>> commandLists = new List<IEnumerable<IUICommand>>();
		
		/// <summary>
		/// Lets LoadContent expand the first group on the first load only, leaving the user's
		/// expansion alone on later reloads.
		/// </summary>
		private bool firstLoad = true;

		/// <summary>
		/// Displayed copy of the store. It is cleared and refilled by each LoadContent and never
		/// written back to FavouritesSingleton.
		/// </summary>
		public ObservableMultiList<GroupedList<ITreeNode>> FolderGroups { get; } = new ObservableMultiList<GroupedList<ITreeNode>>();

		/// <summary>
		/// Each pair of lists holds the command sets for one mode or target, and the observable
		/// collection after each pair is the bound one whose contents are swapped between those
		/// sets.
		/// </summary>
		readonly List<IUICommand> normalModeToolbarCommands = new List<IUICommand>();
		readonly List<IUICommand> selectionModeToolbarCommands = new List<IUICommand>();
		readonly ObservableCollection<IUICommand> toolbarCommands = new ObservableCollection<IUICommand>();
		
		List<IUICommand> normalModeMenuCommands = new List<IUICommand>();
		List<IUICommand> selectionModeMenuCommands = new List<IUICommand>();
		readonly ObservableCollection<IUICommand> menuCommands = new ObservableCollection<IUICommand>();

		readonly List<IUICommand> folderContextMenuCommands = new List<IUICommand>();
		readonly List<IUICommand> bookmarkContextMenuCommands = new List<IUICommand>();
		readonly ObservableCollection<IUICommand> contextMenuCommands = new ObservableCollection<IUICommand>();

		/// <summary>
		/// -1 means no group is expanded.
		/// </summary>
		private int expandedGroupIndex = -1;

		private FavouritesViewModel(Func<string> getTitleFunc) : base(getTitleFunc)
		{
			this.IconProvider = new IconProvider
			{
				IconSymbol = MaterialIconCharacters.Favourites
			};

			// Entering selection mode is both hidden and disabled while bookmarks are not
			// modifiable.
			enterBookmarkSelectionModeCommand = commandFactory.CreateCommand("Bookmarks_EnterBookmarkSelectionMode", _ => '\uE896', _ => AppResources.Favourites_AppBar_SelectItems, EnterBookmarkSelectionMode, CanEnterBookmarkSelectionMode);
			enterBookmarkSelectionModeCommand.IsVisibleFunc = EnterBookmarkSelectionModeIsVisible;
			normalModeToolbarCommands.Add(enterBookmarkSelectionModeCommand);
			deleteSelectedBookmarksCommand = commandFactory.CreateCommand("Bookmarks_DeleteSelectedBookmarks", _ => '\uE872', _ => AppResources.Global_Phrase_Delete, DeleteSelectedBookmarks, CanDeleteSelectedBookmarks);
			selectionModeToolbarCommands.Add(deleteSelectedBookmarksCommand);
			exitBookmarkSelectionCommand = commandFactory.CreateCommand("Bookmarks_ExitBookmarkSelection", _ => '\uE868', _ => AppResources.Favourites_AppBar_SelectItems, ExitBookmarkSelectionMode, CanExitBookmarkSelection);

			addFolderCommand = commandFactory.CreateCommand("Bookmarks_AddFolder", _ => '\uE2CC', _ => AppResources.Favourites_AppBar_AddFolder, AddFolder, CanAddFolder);
			normalModeToolbarCommands.Add(addFolderCommand);
			
			normalModeToolbarCommands.Add(SortByCommand);

			// The toolbar starts with the Normal-mode commands.
			toolbarCommands.AddRange(normalModeToolbarCommands);

			undoCommand = commandFactory.CreateCommand("Bookmarks_Undo", _ => MaterialIconCharacters.Undo,
				_ => AppResources.Global_Phrase_Undo, Undo, CanUndo);
			menuCommands.Add(undoCommand);

			editFolderCommand = commandFactory.CreateCommand("Bookmarks_EditFolder", _ => '\uE254', _ => AppResources.Global_Phrase_Edit, EditFolder, CanEditFolder);
			folderContextMenuCommands.Add(EditFolderCommand);
			
			editBookmarkCommand = commandFactory.CreateCommand("Bookmarks_EditBookmark", _ => '\uE254', _ => AppResources.Global_Phrase_Edit, EditBookmark, CanEditBookmark);
			bookmarkContextMenuCommands.Add(editBookmarkCommand);

			// The drop-down items are built over contextMenuCommands, which the long-press
			// handlers clear and refill.
			contextMenuItems = new AdaptiveCollection<DropDownMenuItem, IUICommand>(contextMenuCommands);

			commandLists.AddRange(new IList<IUICommand>[]
			{
				normalModeToolbarCommands, selectionModeToolbarCommands, toolbarCommands, 
				normalModeMenuCommands, selectionModeMenuCommands, menuCommands,
				folderContextMenuCommands, bookmarkContextMenuCommands, contextMenuCommands
			});

			PropertyChanged += HandlePropertyChanged;
		}

		protected override void UponUIFocussed()
		{
			base.UponUIFocussed();

			// Recomputed on every focus, so changes to enterprise settings or user roles take
			// effect the next time the tab is shown. Editing is allowed when the enterprise
			// setting permits it or the user's highest role is anything other than User.
			modifiable = AppSettings.EnterpriseSettings.BookmarksModifiable || AppSettings.UserRoles.GetHighestRole() != UserRole.User;
			
			// Refreshed after modifiable is recomputed because most CanExecute checks read it.
			UpdateCommands();
			
			// Content is loaded only on the first focus; later changes reload through their own
			// LoadContent calls.
			if (contentLoaded)
				return;

			contentLoaded = true;
			LoadContent();
		}

		private void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
		{
		}

		public ObservableCollection<IUICommand> ToolbarCommands => toolbarCommands;

		public ObservableCollection<IUICommand> MenuCommands => menuCommands;

		private void UpdateCommands()
		{
			foreach (var commandList in commandLists)
			{
				UpdateCommands(commandList);
			}
		}

		private void UpdateCommands(IEnumerable<IUICommand> commands)
		{
			foreach (var command in commands)
			{
				command.Refresh();
			}
		}

		private bool CanEnterBookmarkSelectionMode(object arg)
		{
			return mode == BookmarksViewMode.Normal && modifiable;
		}
		
		private bool contentLoaded;

		/// <summary>
		/// Rebuilds FolderGroups from the singleton's store. Folder groups are ordered by title
		/// when sorting by Title, and within each group bookmarks are ordered by Title or Url,
		/// while Date leaves the order unchanged. Every folder and item node gets the ChildSelected
		/// handler re-attached. With a blank filter every group is kept, even an empty one; with a
		/// filter, only bookmarks whose title or URL contains it are kept, and groups left with
		/// none are dropped.
		/// </summary>
		private void LoadContent()
		{
			IEnumerable<GroupedList<ITreeNode>> folderGroups = FavouritesSingleton.Instance.FolderGroups;

			if (sortByField.HasValue)
			{
				if (sortByField.Value == SortableBookmarkField.Title)
					folderGroups = folderGroups.OrderBy(x => ((GroupedList<object, ITreeNode>) x).Title);
			}

			ObservableMultiList<GroupedList<ITreeNode>> loadedFolderGroups = new ObservableMultiList<GroupedList<ITreeNode>>();
			
			var doingFilter = !string.IsNullOrWhiteSpace(filterText);
			
			foreach (var folderGroup in folderGroups)
			{
				ITreeNode folderTreeNode = (ITreeNode) folderGroup.Key;
				AttachTreeNode(folderTreeNode);

				// Stays null until the first match, which lets the check below recognise a group
				// where nothing matched.
				List<ITreeNode> loadedItems = null;

				// this may return the same list but it is fine
				IEnumerable<ITreeNode> sortedItemNodes = folderGroup;
				
				if (sortByField.HasValue)
				{
					switch (sortByField.Value)
					{
						case SortableBookmarkField.Date:
							// no date available yet
							break;
						case SortableBookmarkField.Title:
							sortedItemNodes = sortedItemNodes.OrderBy(x => ((Favourite) x.Content).Title);
							break;
						case SortableBookmarkField.Url:
							sortedItemNodes = sortedItemNodes.OrderBy(x => ((Favourite) x.Content).Url);
							break;
					}
				}

				foreach (ITreeNode itemNode in sortedItemNodes)
				{
					AttachTreeNode(itemNode);
					
					// Only nodes whose content is a Favourite are listed; other child nodes get
					// the handler but are never shown.
					if (itemNode.Content is Favourite fav)
					{
						// For filter "news", a bookmark titled "World News" passes by title, and
						// one titled "Weather" whose URL contains "news" passes by URL; one
						// matching neither is skipped.
						if (PassesFilter(filterText, fav.Title) || PassesFilter(filterText, fav.Url))
						{
							(loadedItems = loadedItems ?? new List<ITreeNode>()).Add(itemNode);
						}
					}
				}

				// Example: with filter "abc", a folder where no bookmark matches is omitted, but
				// with a blank filter the same folder appears with its full, possibly empty, list.
				if (loadedItems != null || !doingFilter)
				{
					// The new group shares the folder's key, and its title delegate reads the
					// stored group's Title on each call, so it always reports the stored group's
					// current title.
					GroupedList<ITreeNode> loadedFolderGroup = new GroupedList<ITreeNode>(folderGroup.Key, loadedItems ?? new List<ITreeNode>(), () => ((GroupedList<object, ITreeNode>)folderGroup).Title);
					loadedFolderGroups.Add(loadedFolderGroup);
				}
			}

			// Cleared and refilled in place, since the property is get-only and bindings hold this
			// instance.
			FolderGroups.Clear();
			FolderGroups.AddRange(loadedFolderGroups);

			if (firstLoad)
			{
				firstLoad = false;
				
				// With no groups the index stays -1.
				if (FolderGroups.Any())
				{
					ExpandedGroupIndex = 0;
				}
			}
		}

		/// <summary>
		/// Case-insensitive substring match. A blank filter matches anything, even blank text;
		/// blank text fails any non-blank filter. Example: filter "git" passes "GitHub" and fails
		/// null.
		/// </summary>
		private bool PassesFilter(string filter, string text)
		{
			if (string.IsNullOrWhiteSpace(filter))
				return true;

			if (string.IsNullOrWhiteSpace(text))
				return false;

			if (text.ContainsIgnoreCase(filter))
				return true;

			return false;
		}

		readonly StyleableCommand enterBookmarkSelectionModeCommand;
		private BookmarksViewMode mode;
		private bool modifiable;
		private readonly StyleableCommand exitBookmarkSelectionCommand;
		private readonly StyleableCommand addFolderCommand;
		private readonly StyleableCommand undoCommand;
		private readonly StyleableCommand deleteSelectedBookmarksCommand;
		private ITreeNode contextMenuSelectedItem;
		private GroupedList<ITreeNode> contextMenuSelectedGroup;
		private AdaptiveCollection<DropDownMenuItem, IUICommand> contextMenuItems;
		private bool contextMenuOpen;
		private readonly StyleableCommand editFolderCommand;
		private readonly StyleableCommand editBookmarkCommand;
		private string filterText;

		public StyleableCommand EnterBookmarkSelectionModeCommand => enterBookmarkSelectionModeCommand;

		/// <summary>
		/// Nodes in the store, not only the filtered ones on screen, are made selectable, so nodes
		/// hidden by the filter are marked too.
		/// </summary>
		private void EnterBookmarkSelectionMode(object arg)
		{
			if (mode == BookmarksViewMode.SelectBookmarks)
				return;

			SetToolbarCommands(selectionModeToolbarCommands);
			
			PerformOnEachFolderNode(SystemGroups, node =>
			{
				node.Selectable = true;
			});

			Mode = BookmarksViewMode.SelectBookmarks;
		}

		private bool EnterBookmarkSelectionModeIsVisible(object arg)
		{
			return modifiable;
		}

		/// <summary>
		/// The singleton's own groups: changes here alter saved data, unlike changes to
		/// FolderGroups.
		/// </summary>
		private ObservableMultiList<GroupedList<ITreeNode>> SystemGroups => FavouritesSingleton.Instance.FolderGroups;

		private void SetToolbarCommands(IList<IUICommand> commands)
		{
			toolbarCommands.Clear();
			toolbarCommands.AddRange(commands);
		}

		/// <summary>
		/// Runs the action on each group's key and then on every child. The key is cast to
		/// TreeNode, so a group whose key is another type throws.
		/// </summary>
		private void PerformOnEachFolderNode(IEnumerable<GroupedList<ITreeNode>> nodes, Action<ITreeNode> action)
		{
			foreach (GroupedList<ITreeNode> group in nodes)
			{
				TreeNode folder = (TreeNode) group.Key;
				action(folder);

				foreach (ITreeNode child in group)
				{
					action(child);
				}
			}
		}

		/// <summary>
		/// Visits the key (when includeFolders is true) and children of every stored group in
		/// order, stopping at the first result equal to valueWhenToReturn. Otherwise it returns the
		/// last result, or null when nothing was visited. Example: with valueWhenToReturn true and
		/// results false, false, true, it returns true after the third call.
		/// </summary>
		private bool? ForEachFolderNode(Func<ITreeNode, bool> action, bool valueWhenToReturn, bool includeFolders)
		{
			bool? result = null;

			foreach (GroupedList<ITreeNode> group in SystemGroups)
			{
				if (includeFolders)
				{
					ITreeNode folder = (ITreeNode) group.Key;
					result = action(folder);

					if (result == valueWhenToReturn)
						return result;
				}

				foreach (ITreeNode child in group)
				{
					result = action(child);

					if (result == valueWhenToReturn)
						return result;
				}
			}

			return result;
		}

		private void ForEachNode(GroupedList<ITreeNode> groupedList, Action<ITreeNode> action)
		{
			foreach (ITreeNode treeNode in groupedList)
			{
				action(treeNode);	
			}
		}

		/// <summary>
		/// Removing before adding keeps one subscription per node even though LoadContent calls
		/// this on every reload; removing a handler that is not subscribed does nothing.
		/// </summary>
		private void AttachTreeNode(ITreeNode treeNode)
		{
			treeNode.ChildSelected -= HandleChildSelected;
			treeNode.ChildSelected += HandleChildSelected;
		}

		private void DetachTreeNode(ITreeNode treeNode)
		{
			treeNode.ChildSelected -= HandleChildSelected;
		}

		/// <summary>
		/// Ignored outside selection mode, so selection changes in Normal mode cascade nothing.
		/// </summary>
		private void HandleChildSelected(object sender, TreeNodeSelectedChangedEventArgs e)
		{
			if (mode != BookmarksViewMode.SelectBookmarks)
				return;

			// adjust children if it's a folder
			var folder = e.TreeNode as TreeNode;

			if (folder != null)
			{
				bool newValue = folder.Selected;

				// A folder's tick is copied to all its children, so ticking a folder selects its
				// bookmarks and unticking it clears them.
				foreach (ITreeNode child in folder.Children)
				{
					child.Selected = newValue;
				}
			}

			var bookmark = e.TreeNode as LeafNode;

			if (bookmark != null)
			{
				var folderParent = bookmark.Parent as TreeNode;

				if (folderParent != null)
				{
					// Unticking a bookmark also unticks its parent folder, so the folder never
					// shows as selected while a child is not. The setter used here is the one that
					// raises no event, which keeps the folder cascade above from clearing the
					// sibling bookmarks that remain selected.
					if (!bookmark.Selected)
					{
						if (folderParent.Selected)
							folderParent.SetSelectedWithoutRaisingEvent(false);
					}
				}
			}

			// Delete is enabled only while something is selected, so its state is refreshed after
			// each change.
			deleteSelectedBookmarksCommand.RefreshAsync();
		}

		public BookmarksViewMode Mode { get { return mode; } private set { Set(ref mode, value); } }

		public IUICommand ExitBookmarkSelectionCommand => exitBookmarkSelectionCommand;

		/// <summary>
		/// Clears Selectable on every stored node, restores the normal toolbar and reloads so the
		/// list reflects changes made while selecting.
		/// </summary>
		private void ExitBookmarkSelectionMode(object arg)
		{
			PerformOnEachFolderNode(SystemGroups, node =>
			{
				node.Selectable = false;
			});

			SetToolbarCommands(normalModeToolbarCommands);

			Mode = BookmarksViewMode.Normal;

			LoadContent();
		}

		private bool CanExitBookmarkSelection(object arg)
		{
			return mode == BookmarksViewMode.SelectBookmarks;
		}

		/// <summary>
		/// The back press is consumed only when this tab and its host are both active and selection
		/// mode is on; it then exits selection mode instead of doing the default back action.
		/// </summary>
		public override Task ReceiveMessageAsync(BackKeyPressedEvent message)
		{
			if (TabHostActive && Active)
			{
				if (CanExitBookmarkSelection(null))
				{
					message.Cancel = true;
					ExitBookmarkSelectionMode(null);
				}
			}
			
			return base.ReceiveMessageAsync(message);
		}

		protected override void HandleActiveChanged()
		{
			base.HandleActiveChanged();

			// Leaving the tab or the tab host exits selection mode, so it is not still on when the
			// tab is shown again.
			if (!Active)
			{
				RestoreInactiveState();
			}
		}

		protected override void HandleTabHostActiveChanged()
		{
			base.HandleTabHostActiveChanged();

			if (!TabHostActive)
			{
				RestoreInactiveState();
			}
		}

		private void RestoreInactiveState()
		{
			if (CanExitBookmarkSelection(null))
				ExitBookmarkSelectionMode(null);
		}

		public IUICommand AddFolderCommand => addFolderCommand;

		private async void AddFolder(object arg)
		{
			var question = new TextQuestion(AppResources.Favourites_AddFolder_FolderName_Label);
			var textResponse = (await DialogService.AskQuestionAsync(question)).Response;

			if (textResponse.HasValidAnswer)
			{
				Folder folder = new Folder
				{
					Title = textResponse.Text
				};

				// A new folder starts with an empty list, is appended to the store and is saved.
				GroupedList<ITreeNode> folderGroup = new GroupedList<ITreeNode>(new TreeNode { Content = folder }, new List<TreeNodeBase>(), () => folder.Title);
				SystemGroups.Add(folderGroup);
				FavouritesSingleton.Instance.Save();
				
				// Clearing the filter lets the new folder show, because under a non-blank filter
				// LoadContent drops groups with no matching bookmarks and an empty folder has
				// none. The field is set directly, so the FilterText setter's reload does not also
				// run.
				filterText = string.Empty;

				LoadContent();
			}
		}

		private bool CanAddFolder(object arg)
		{
			return modifiable;
		}

		public IUICommand UndoCommand => undoCommand;

		/// <summary>
		/// Removes whatever is selected in the store as one undoable unit. A selected folder is
		/// taken out whole with its index in SystemGroups, and its bookmarks are not recorded
		/// separately. In other folders, each selected bookmark is recorded with its index in that
		/// folder. All indices are taken before anything is removed.
		/// </summary>
		private void DeleteSelectedBookmarks(object arg)
		{
			if (mode != BookmarksViewMode.SelectBookmarks)
			{
				return;
			}
			
			var removedItems = new Dictionary<ITreeNode, FolderNodeInfo>();
			var removedGroups = new Dictionary<GroupedList<ITreeNode>, FolderNodeInfo>();

			foreach (GroupedList<ITreeNode> group in SystemGroups)
			{
				bool removeThisFolder = false;
				
				TreeNode folderTreeNode = group.Key as TreeNode;

				if (folderTreeNode != null)
				{
					if (folderTreeNode.Selected)
					{
						removeThisFolder = true;
						// The folder is unticked, and it and its children are made unselectable,
						// before removal.
						folderTreeNode.Selected = false;
                    
						folderTreeNode.Selectable = false;
						ForEachNode(group, node => node.Selectable = false);
                    
						int folderIndex = SystemGroups.IndexOf(group);
						
						FolderNodeInfo state = new FolderNodeInfo
						{
							IndexInGroup = folderIndex,
							Group = null
						};
                    
						removedGroups.Add(group, state);
					}
				}

				if (!removeThisFolder)
				{
					foreach (TreeNodeBase treeNode in group)
					{
						if (treeNode.Selected)
						{
							int indexInGroup = group.IndexOf(treeNode);
							
							FolderNodeInfo state = new FolderNodeInfo
							{
								IndexInGroup = indexInGroup,
								Group = @group
							};
                            
							removedItems.Add(treeNode, state);
						}
					}
				}
			}

			// The first delegate removes and saves, and the second restores. Handlers are detached
			// from removed nodes, so they stop reporting selection changes.
			var unit = new UndoableUnit<object>(_ =>
			{
				foreach (var pair in removedGroups)
				{
					var group = pair.Key;
					var state = pair.Value;
					
					SystemGroups.Remove(group);

					DetachTreeNode((ITreeNode) group.Key);
				}
				
				foreach (var pair in removedItems)
				{
					var item = pair.Key;
					var state = pair.Value;
					
					SystemGroups.GetHashCode();
					
					state.Group.Remove(item);

					DetachTreeNode(item);
				}

				FavouritesSingleton.Instance.Save();
			},
			_ =>
			{
				// undo

				var newMode = Mode == BookmarksViewMode.SelectBookmarks;
				
				// Groups go back at their recorded indices. Example: removing A and C from A, B, C
				// records 0 and 2; inserting A at 0 and then C at 2 rebuilds A, B, C.
				foreach (var pair in removedGroups)
				{
					var group = pair.Key;
					var state = pair.Value;

					SystemGroups.Insert(state.IndexInGroup, group);
					
					((ITreeNode) group.Key).Selectable = newMode;
					
					AttachTreeNode((ITreeNode) group.Key);
				}

				foreach (var pair in removedItems)
				{
					var item = pair.Key;
					var state = pair.Value;
		
					// Restored bookmarks come back unticked, and they and restored folders are
					// selectable only if the view is in selection mode when the undo runs.
					item.Selected = false;
					item.Selectable = newMode;
					
					state.Group.Insert(state.IndexInGroup, item);
					
					AttachTreeNode(item);
				}

				FavouritesSingleton.Instance.Save();
				LoadContent();
				UpdateCommands();
				
			}, AppResources.Global_Phrase_Delete);
			
			// Running the unit through the undo service is what lets Undo reverse it later.
			undoService.PerformUnit(unit);
			
			// Leaving selection mode also reloads FolderGroups from the reduced store.
			ExitBookmarkSelectionMode(null);
			deleteSelectedBookmarksCommand.RefreshAsync();
			undoCommand.RefreshAsync();
		}

		public IUICommand DeleteSelectedBookmarksCommand => deleteSelectedBookmarksCommand;

		private bool CanDeleteSelectedBookmarks(object arg)
		{
			// True only in selection mode, while modifiable, and when at least one stored folder
			// or bookmark is selected; ForEachFolderNode stops at the first selected node.
			return mode == BookmarksViewMode.SelectBookmarks && modifiable && ForEachFolderNode(action => action.Selected, true, true) == true;
		}
		
		private void Undo(object arg)
		{
			undoService.Undo();

			undoCommand.RefreshAsync();

			// The count is read before LoadContent, so it refers to the groups shown before the
			// undo.
			if (FolderGroups.Count == 1)
			{
				ExpandedGroupIndex = 0;
			}

			LoadContent();
		}

		private bool CanUndo(object arg)
		{
			return undoService.CanUndo();
		}

		public int ExpandedGroupIndex
		{
			get { return expandedGroupIndex; }
			set { Set(ref expandedGroupIndex, value); }
		}

		/// <summary>
		/// Each assignment goes through Set, so listeners to ExpandedGroupIndex see every index
		/// from 0 to Count-1 in turn. The stored value ends as Count-1, or -1 when there are no
		/// groups.
		/// </summary>
		private void ExpandAllGroups()
		{
			ExpandedGroupIndex = -1;

			for (int i = 0; i < FolderGroups.Count; i++)
			{
				ExpandedGroupIndex = i;
			}
		}

		/// <summary>
		/// Does nothing unless modifiable. Otherwise it fills the context menu with the folder
		/// commands, opens it, and records the group those commands act on.
		/// </summary>
		public void HandleFolderLongPress(int position, GroupedList<ITreeNode> item)
		{
			if (!modifiable)
				return;

			contextMenuCommands.Clear();
			contextMenuCommands.AddRange(folderContextMenuCommands);
			ContextMenuOpen = true;

			contextMenuSelectedGroup = item;
		}

		public void HandleItemLongPress(ITreeNode item)
		{
			if (!modifiable)
				return;

			contextMenuCommands.Clear();
			contextMenuCommands.AddRange(bookmarkContextMenuCommands);
			ContextMenuOpen = true;

			contextMenuSelectedItem = item;
		}

		[Obfuscation(Exclude = true, Feature = "renaming")]
		public AdaptiveCollection<DropDownMenuItem, IUICommand> ContextMenuItems
		{
			get { return contextMenuItems; }
			set { Set(ref contextMenuItems, value); }
		}

		public bool ContextMenuOpen
		{
			get { return contextMenuOpen; }
			set { Set(ref contextMenuOpen, value); }
		}

		public IUICommand EditFolderCommand => editFolderCommand;

		/// <summary>
		/// Acts on the group recorded by the last folder long press, after closing the menu. The
		/// group's key must be a TreeNode whose content is a Folder.
		/// </summary>
		private async void EditFolder(object arg)
		{
			ContextMenuOpen = false;
			if (contextMenuSelectedGroup == null)
				return;

			var folderGroup = (TreeNode) contextMenuSelectedGroup.Key;
			var folder = (Folder) folderGroup.Content;
            
			TextQuestion question = new TextQuestion("Folder name:")
			{
				DefaultResponse = folder.Title
			};
			
			TextResponse response = (await DialogService.AskQuestionAsync(question)).Response;

			// The rename is saved directly and is not added to the undo history.
			if (response.HasValidAnswer)
			{
				folder.Title = response.Text;
				FavouritesSingleton.Instance.Save();
				LoadContent();
			}
		}

		private bool CanEditFolder(object arg)
		{
			return modifiable;
		}

		public IUICommand EditBookmarkCommand => editBookmarkCommand;

		/// <summary>
		/// Acts on the bookmark recorded by the last item long press, whose content must be a
		/// Favourite.
		/// </summary>
		private async void EditBookmark(object arg)
		{
			ContextMenuOpen = false;
			await EditBookmark((Favourite) contextMenuSelectedItem.Content).ConfigureAwait(false);
		}

		private bool CanEditBookmark(object arg)
		{
			return modifiable;
		}

		/// <summary>
		/// Shows the editor for a new bookmark built from the page. Only an OK result stores it, in
		/// the folder chosen in the editor, or with no category when none is chosen.
		/// </summary>
		internal async Task AddToFavourites(string pageTitle, Uri uri)
		{
			// Titles are cut to 40 characters; for example, a 55-character title keeps its first
			// 40.
			if (pageTitle.Length > 40)
				pageTitle = pageTitle.Substring(0, 40);

			Uri standardizedUrl = GoogleMobilizer.TransformMobilizerUriToStandarUri(uri);
			Favourite favourite = new Favourite(pageTitle, standardizedUrl.ToString());
			FavouriteEditorViewModel editorViewModel = Dependency.Resolve<FavouriteEditorViewModel>();

			editorViewModel.Favourite = favourite;
			IFavouriteEditor viewControl = Dependency.Resolve<IFavouriteEditor>();
			viewControl.DataContext = editorViewModel;

			DialogResult result = await DialogService.ShowDialogAsync(viewControl, AppResources.Favourites_AddDialogTitle, DialogButton.OkCancel, DialogImage.None, null);

			if (result == DialogResult.Ok)
			{
				favourite.Category = editorViewModel.Folder?.Title;
				FavouritesSingleton.Instance.AddFavourite(favourite);

				LoadContent();
			}
		}

		/// <summary>
		/// Edits a clone, so cancelling the dialog leaves the stored bookmark unchanged; a second
		/// clone keeps the original values for undo.
		/// </summary>
		private async Task EditBookmark(Favourite favourite)
		{
			Favourite tempFav = favourite.Clone();
			
			FavouriteEditorViewModel editorViewModel = Dependency.Resolve<FavouriteEditorViewModel>();
			editorViewModel.Favourite = tempFav;

			var category = tempFav.Category;

			// for undo
			var duplicateFavForUndo = favourite.Clone();
			
			IFavouriteEditor viewControl = Dependency.Resolve<IFavouriteEditor>();
			viewControl.DataContext = editorViewModel;

			DialogResult result = await DialogService.ShowDialogAsync(viewControl, AppResources.Favourites_EditDialogTitle, DialogButton.OkCancel, DialogImage.None, null);

			if (result == DialogResult.Ok)
			{
				var newCategory = editorViewModel.Folder.Title;

				Action<UnitEventArgs<object>> doAction, undoAction;
				
				// When the folder changed, the bookmark is moved to the new category before its
				// values are copied, and undo moves it back to the old category before restoring
				// the snapshot. Otherwise only the values are copied and restored.
				if (category != newCategory)
				{
					doAction = _ =>
					{
						FavouritesSingleton.Instance.MoveFavourite(favourite, newCategory);

						favourite.CopyValues(tempFav);
						FavouritesSingleton.Instance.Save();
						
						LoadContent();
						UpdateCommands();
					};
					
					undoAction = _ =>
					{
						FavouritesSingleton.Instance.MoveFavourite(favourite, category);

						favourite.CopyValues(duplicateFavForUndo);
						FavouritesSingleton.Instance.Save();
						
						LoadContent();
						UpdateCommands();
					};
				}
				else
				{
					doAction = _ =>
					{
						favourite.CopyValues(tempFav);
						FavouritesSingleton.Instance.Save();

						LoadContent();
						UpdateCommands();
					};
					
					undoAction = _ =>
					{
						favourite.CopyValues(duplicateFavForUndo);
						FavouritesSingleton.Instance.Save();
						
						LoadContent();
						UpdateCommands();
					};
				}
				
				// Both actions save, reload and refresh commands, so either direction leaves the
				// store and the display in step.
				UndoableUnit<object> unit = new UndoableUnit<object>(doAction, undoAction, AppResources.Global_Phrase_Edit);
				
				undoService.PerformUnit(unit);

				await undoCommand.RefreshAsync();
			}
		}

		/// <summary>
		/// The reload and expansion happen only when Set reports the value actually changed; a
		/// non-blank filter then expands every group so the matches are visible.
		/// </summary>
		public string FilterText { get { return filterText; } set { if (Set(ref filterText, value) == AssignmentResult.Success) { LoadContent(); if (!string.IsNullOrWhiteSpace(filterText)) ExpandAllGroups(); } } }

		static bool instanceCreated;
		Favourite selectedFavourite;
		readonly ActionCommand<Favourite> openLinkCommand;
		readonly ActionCommand<Favourite> addFavouriteToLaunchPadCommand;

		/// <summary>
		/// Chains to the private constructor, which builds the commands before the single-instance
		/// check runs; a second construction therefore builds its commands and then throws.
		/// </summary>
		public FavouritesViewModel() : this(() => AppResources.Favourites_Title)
		{
			if (instanceCreated)
			{
				throw new Exception("Only one instance of FavouritesViewModel is allowed.");
			}

			instanceCreated = true;

			ViewType = typeof(IFavouritesView);

			openLinkCommand = new ErrorHandlingCommand<Favourite>("Open Bookmark Link", OpenLink);
			addFavouriteToLaunchPadCommand = new ErrorHandlingCommand<Favourite>("Add Bookmark to Launch Pad", AddFavouriteToLaunchPad);
		}

		private void DeleteFavourite(Favourite favourite)
		{
			FavouritesSingleton.Instance.RemoveFavourite(favourite, true);

			Guid id = favourite.Id;
			// An empty Guid adds no prefix. Otherwise the 32 hex digits of the "N" format plus a
			// space precede the URL in the event label.
			string idPrefix = id != Guid.Empty ? id.ToString("N") + " " : string.Empty;

			AnalyticsService.SendEvent("Favourite", "Delete", idPrefix + favourite.Url, 0);
		}

		private void OpenLink(Favourite favourite)
		{
			if (favourite == null)
				return;

			string url = favourite.Url;

			// Only absolute URLs are opened; relative or malformed ones are ignored without
			// notice. The original string, not the parsed Uri, is what gets published.
			if (!Uri.TryCreate(favourite.Url, UriKind.Absolute, out Uri uri))
				return;

			// The navigation request is published before the action-performed event.
			Messenger.PublishAsync(new NavigateCommandArgs(url, TabMode.Existing, true, NavigationOptions.SaveHistory, null, NavigateRequestOrigin.Internal), true);
			Messenger.PublishAsync(new ActionPerformedEvent(this, PerformedActionType.Principle), true);
		}

		public Favourite SelectedFavourite
		{
			get { return selectedFavourite; }
			set { Set(ref selectedFavourite, value); }
		}

		public ActionCommand<Favourite> OpenLinkCommand => openLinkCommand;

		public ActionCommand<Favourite> AddFavouriteToLaunchPadCommand => addFavouriteToLaunchPadCommand;

		private void AddFavouriteToLaunchPad(Favourite favourite)
		{
			// The tile records the bookmark's Id as FavoriteId alongside copies of its URL, title
			// and category.
			Tile tile = new Tile
			{
				Url = favourite.Url,
				Title = favourite.Title,
				Category = favourite.Category,
				FavoriteId = favourite.Id,
				TileType = TileType.Page
			};

			Dependency.Resolve<ITileService>().AddTile(tile, TileRegionId.Pages);

			DialogService.ShowToastAsync(AppResources.FavouritesViewModel_Toasts_AddedToLaunchPad_Title);
		}

		public void HandleLoaded()
		{
		}

		public void HandleLoading()
		{
		}

		public void HandleUnloading()
		{
		}

		public void HandleUnloaded()
		{
		}

		public void PerformItemDefaultAction(Favourite historyItem)
		{
			OpenLink(historyItem);
		}
	}
}

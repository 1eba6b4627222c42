/*
 * Keeps the bookmarks in memory as folder groups for the UI and mirrors every change to an XML
 * file. Each group's key is a tree node holding a Folder, and each bookmark sits both in the group
 * and in that node's Children, so adding and removing touch both. The instance is loaded from the
 * file on first use; adds and removals also publish a message through the messenger.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Calcium;
using Calcium.Collections;
using Calcium.Services;

namespace Lanrabex.Browser.Favourites
{
	/// <summary>
	/// The bookmarks: one group per folder, keyed by the folder's node, holding a node per
	/// bookmark. Every change is saved to Bookmarks.xml in the app's data folder.
	/// </summary>
	public class FavouritesSingleton
	{
		const string RootName = "Bookmarks", FolderName = "Folder", FavouriteName = "Favourite";
		static FavouritesSingleton instance;

		public static FavouritesSingleton Instance => instance ??= Load();

		public ObservableMultiList<GroupedList<ITreeNode>> FolderGroups { get; } = new ObservableMultiList<GroupedList<ITreeNode>>();

		/// <summary>
		/// Returns a snapshot list, so callers may change the bookmarks while iterating it.
		/// </summary>
		public IEnumerable<Favourite> Favourites => FolderGroups.SelectMany(g => g).Select(n => n.Content).OfType<Favourite>().ToList();

		static string FilePath => Path.Combine(global::Windows.Storage.ApplicationData.Current.LocalFolderPath, "Bookmarks.xml");

		static FavouritesSingleton Load()
		{
			var result = new FavouritesSingleton();
			if (File.Exists(FilePath))
				result.Read(XElement.Load(FilePath));
			return result;
		}

		public void AddFavourite(Favourite favourite)
		{
			Add(favourite);
			Save();
			Dependency.Resolve<IMessenger>().PublishAsync(new FavouriteAddedMessage(this, favourite));
		}

		public void RemoveFavourite(Favourite favourite, bool save)
		{
			// Matches by Id, not by reference; ToList copies the matches so removing doesn't
			// disturb the enumeration.
			foreach (var group in FolderGroups)
				foreach (var node in group.Where(n => n.Content is Favourite f && f.Id == favourite.Id).ToList())
				{
					group.Remove(node);
					((TreeNode)group.Key).Children.Remove(node);
				}
			if (save)
				Save();
			Dependency.Resolve<IMessenger>().PublishAsync(new FavouriteRemovedMessage(this, favourite));
		}

		/// <summary>
		/// Puts the bookmark into the folder of that title, made if missing.
		/// </summary>
		public void MoveFavourite(Favourite favourite, string category)
		{
			// Saving is left to AddFavourite, so a move writes the file once; both the removed and
			// the added message are still published.
			RemoveFavourite(favourite, false);
			favourite.Category = category;
			AddFavourite(favourite);
		}

		void Add(Favourite favourite)
		{
			// Folders are matched by exact title; a bookmark whose category names no folder gets a
			// new one.
			var group = FolderGroups.FirstOrDefault(g => ((Folder)((TreeNode)g.Key).Content).Title == favourite.Category) ?? AddFolder(favourite.Category);
			var folderNode = (TreeNode)group.Key;
			// Adopts the folder's title, so a null category ends up as the default Favourites
			// title.
			favourite.Category = ((Folder)folderNode.Content).Title;
			var node = new LeafNode { Content = favourite, Parent = folderNode };
			folderNode.Children.Add(node);
			group.Add(node);
		}

		GroupedList<ITreeNode> AddFolder(string title)
		{
			var folder = new Folder { Title = title ?? AppResources.Favourites_Title };
			var group = new GroupedList<ITreeNode>(new TreeNode { Content = folder }, new List<ITreeNode>(), () => folder.Title);
			FolderGroups.Add(group);
			return group;
		}

		public void Save() => ToXElement().Save(FilePath);

		/// <summary>
		/// Writes Bookmarks &gt; Folder Title=… &gt; Favourite with Id, Title and Url children, one
		/// Folder per group in display order.
		/// </summary>
		public XElement ToXElement() => new XElement(RootName, FolderGroups.Select(g => new XElement(FolderName,
			new XAttribute("Title", ((Folder)((TreeNode)g.Key).Content).Title ?? string.Empty),
			g.Select(n => n.Content).OfType<Favourite>().Select(f => new XElement(FavouriteName, new XElement("Id", f.Id), new XElement("Title", f.Title), new XElement("Url", f.Url))))));

		/// <summary>
		/// Replaces the bookmarks with those of the element (or of its Bookmarks child).
		/// </summary>
		public void FromXElement(XElement element)
		{
			FolderGroups.Clear();
			Read(element);
			Save();
		}

		void Read(XElement element)
		{
			// Accepts the Bookmarks element itself or a parent containing it; otherwise it reads
			// the given element's Folder children directly.
			XElement root = element.Name == RootName ? element : element.Element(RootName) ?? element;
			foreach (XElement folderElement in root.Elements(FolderName))
			{
				string title = (string)folderElement.Attribute("Title");
				// The folder is made before its bookmarks are read, so empty folders survive a
				// save and load.
				AddFolder(title);
				// A bookmark saved without an Id gets a fresh Guid.
				foreach (XElement favouriteElement in folderElement.Elements(FavouriteName))
					Add(new Favourite((string)favouriteElement.Element("Title"), (string)favouriteElement.Element("Url"))
					{
						Id = (Guid?)favouriteElement.Element("Id") ?? Guid.NewGuid(),
						Category = title,
					});
			}
		}
	}
}

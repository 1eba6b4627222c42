/*
 * Backs a favourite editor that lets the user pick the folder a favourite belongs to. Folders are
 * read once from the shared favourites tree and cached, and choosing a folder writes its title
 * into the favourite's Category.
 */
using System.Collections.Generic;
using System.Linq;
using Lanrabex.Browser.Favourites;

namespace Lanrabex.Browser.Views
{
    public class FavouriteEditorViewModel : CustomViewModel
    {
        private IList<Folder> folders;

        private Folder folder;

        public IEnumerable<Folder> Folders
        {
            get
            {
                if (this.folders == null)
                {
                    var folderGroups = FavouritesSingleton.Instance.FolderGroups;
                    // Each group key must be a TreeNode or the cast throws, and only nodes whose
                    // content is a Folder are kept. The list is built on first read and never
                    // rebuilt.
                    this.folders = folderGroups.Select(x => ((TreeNode)x.Key).Content)
                        .OfType<Folder>()
                        .ToList();
                }

                return this.folders;
            }
        }

        public Folder Folder
        {
            get
            {
                // With no selection, this falls back to the bookmark's folder, else the first
                // folder, or null when there are none.
                if (this.folder == null)
                    return this.Folders.FirstOrDefault(x => x.Title == Favourite?.Category) ?? this.Folders.FirstOrDefault();

                return this.folder;
            }
            set
            {
                // Category is written only when Set reports a successful assignment, and a null
                // folder sets it to null.
                if (Set(ref this.folder, value) == Calcium.ComponentModel.AssignmentResult.Success)
                {
                    if (Favourite != null)
                    {
                        Favourite.Category = value?.Title;
                    }
                }
            }
        }

        public Favourite Favourite 
        { 
            get; 
            set; 
        }
    }
}

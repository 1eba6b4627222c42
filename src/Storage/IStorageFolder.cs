/*
 * A folder that extends IStorageItem. It creates files and subfolders, with an optional
 * CreationCollisionOption, and fetches a single file, folder or item by name. It also lists its
 * contents as read-only lists. Creation and typed lookups return concrete StorageFile or
 * StorageFolder objects.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Lanrabex.Storage
{
    public interface IStorageFolder : IStorageItem
    {
        Task<StorageFile> CreateFileAsync(string desiredName);
        Task<StorageFile> CreateFileAsync(string desiredName, CreationCollisionOption options);

        Task<StorageFolder> CreateFolderAsync(string desiredName);
        Task<StorageFolder> CreateFolderAsync(string desiredName, CreationCollisionOption options);

        Task<StorageFile> GetFileAsync(string name);

        Task<StorageFolder> GetFolderAsync(string name);

        /// <summary>
        /// Returns the IStorageItem interface, so the caller must check whether the result is a
        /// file or a folder.
        /// </summary>
        Task<IStorageItem> GetItemAsync(string name);

        Task<IReadOnlyList<StorageFile>> GetFilesAsync();

        Task<IReadOnlyList<StorageFolder>> GetFoldersAsync();

        Task<IReadOnlyList<IStorageItem>> GetItemsAsync();
    }
}

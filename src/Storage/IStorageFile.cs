/*
 * A file that extends IStorageItem. It opens as a Stream in the given FileAccessMode and can be
 * copied or moved. Each copy or move has overloads that add a new name and then a
 * NameCollisionOption, and the replace variants target an existing file instead of a folder.
 * Copying returns the new StorageFile.
 */
using System.IO;
using System.Threading.Tasks;

namespace Lanrabex.Storage
{
    public interface IStorageFile : IStorageItem
    {
        Task<Stream> OpenAsync(FileAccessMode accessMode);

        Task<StorageFile> CopyAsync(IStorageFolder destinationFolder);
        Task<StorageFile> CopyAsync(IStorageFolder destinationFolder, string desiredNewName);
        Task<StorageFile> CopyAsync(IStorageFolder destinationFolder, string desiredNewName, NameCollisionOption option);

        /// <summary>
        /// The target is an existing IStorageFile rather than a folder, so no name or collision
        /// option is passed.
        /// </summary>
        Task CopyAndReplaceAsync(IStorageFile fileToReplace);

        Task MoveAsync(IStorageFolder destinationFolder);
        Task MoveAsync(IStorageFolder destinationFolder, string desiredNewName);
        Task MoveAsync(IStorageFolder destinationFolder, string desiredNewName, NameCollisionOption option);

        Task MoveAndReplaceAsync(IStorageFile fileToReplace);

        string ContentType { get; }
        string FileType { get; }
    }
}

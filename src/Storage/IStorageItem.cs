/*
 * Members shared by files and folders: renaming with an optional NameCollisionOption, deletion,
 * System.IO attributes, creation time, name and path.
 */
using System;
using System.IO;
using System.Threading.Tasks;

namespace Lanrabex.Storage
{
    public interface IStorageItem
    {
        Task RenameAsync(string desiredName);
        Task RenameAsync(string desiredName, NameCollisionOption option);

        Task DeleteAsync();

        FileAttributes Attributes { get; }

        DateTimeOffset DateCreated { get; }

        string Name { get; }

        string Path { get; }
    }
}

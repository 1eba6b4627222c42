/*
 * Provides folder and file objects over System.IO. A StorageFolder holds a path, and each method
 * combines a child name with it, checks or creates the directory or file, and returns an
 * already-completed task, so no work runs asynchronously. Collision options decide what happens
 * when the target already exists. StorageUtility writes a bitmap as a JPEG into isolated storage,
 * creating the directory first if it is missing.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.IO.IsolatedStorage;
using System.Threading.Tasks;
using Android.Graphics;
using Task = System.Threading.Tasks.Task;

namespace Lanrabex.Storage
{
    public class StorageFolder
    {
        public string Path { get; }

        public StorageFolder(string path)
        {
            this.Path=path;
        }

        public Task<StorageFolder> CreateFolderAsync(string folderName)
        {
            // CreateDirectory does nothing when the directory exists, so this overload never fails
            // on an existing folder.
            string targetPath = System.IO.Path.Combine(Path, folderName);
            Directory.CreateDirectory(targetPath);
            var folder = new StorageFolder(targetPath);
            return Task.FromResult(folder);
        }

        internal Task<StorageFolder> CreateFolderAsync(string folderName, CreationCollisionOption options)
        {
            string targetPath = System.IO.Path.Combine(Path, folderName);
            // FailIfExists throws; ReplaceExisting deletes the folder with all its contents and
            // recreates it empty; any other option keeps the existing folder.
            if (Directory.Exists(targetPath))
            {
                if (options==CreationCollisionOption.FailIfExists)
                    throw new IOException("Directory already exists. "+targetPath);

                if (options==CreationCollisionOption.ReplaceExisting)
                {
                    Directory.Delete(targetPath, true);
                    Directory.CreateDirectory(targetPath);
                }
            }
            else
            {
                Directory.CreateDirectory(targetPath);
            }

            var folder = new StorageFolder(targetPath);
            return Task.FromResult(folder);
        }

        public Task<StorageFolder> GetFolderAsync(string folderName)
        {
            string targetPath = System.IO.Path.Combine(Path, folderName);
            // A missing folder raises IOException with just the child name, while
            // GetFolderFromPathAsync raises DirectoryNotFoundException.
            if (!Directory.Exists(targetPath))
                throw new IOException("Directory does not exist. " + folderName);

            var folder = new StorageFolder(targetPath);
            return Task.FromResult(folder);
        }

        public Task<bool> FolderExistsAsync(string folderName)
        {
            string targetPath = System.IO.Path.Combine(Path, folderName);
            if (Directory.Exists(targetPath))
                return Task.FromResult(true);

            return Task.FromResult(false);
        }

        /// <summary>
        /// Returns a completed task holding null when the file is missing, whereas GetFileAsync
        /// throws.
        /// </summary>
        public Task<StorageFile> GetFileOrNullAsync(string fileName)
        {
            string filePath = System.IO.Path.Combine(Path, fileName);
            if (!File.Exists(filePath))
                return Task.FromResult((StorageFile)null);

            var file = new StorageFile(filePath);
            return Task.FromResult(file);
        }

        public Task<StorageFolder> RetrieveOrCreateFolder(string folderName)
        {
            string targetPath = System.IO.Path.Combine(Path, folderName);
            if (!Directory.Exists(targetPath))
            {
                Directory.CreateDirectory(targetPath);
            }

            var folder = new StorageFolder(targetPath);
            return Task.FromResult(folder);
        }

        public Task<IReadOnlyList<StorageFile>> GetFilesAsync()
        {
            // Only files directly inside this folder are listed; subfolders are not searched.
            string[] filePaths = Directory.GetFiles(Path, "*.*", SearchOption.TopDirectoryOnly);
            var result = new List<StorageFile>(filePaths.Length);
            foreach (var filePath in filePaths)
            {
                // When Path is absolute, the returned entries are absolute too, and Path.Combine
                // then returns the second argument unchanged.
                var file = new StorageFile(System.IO.Path.Combine(Path, filePath));
                result.Add(file);
            }

            IReadOnlyList<StorageFile> roResult = new ReadOnlyCollection<StorageFile>(result);
            return Task.FromResult(roResult);
        }

        public Task<StorageFile> GetFileAsync(string name)
        {
            string filePath = System.IO.Path.Combine(Path, name);
            if (!File.Exists(filePath))
                throw new FileNotFoundException(filePath);

            var file = new StorageFile(filePath);
            return Task.FromResult(file);
        }

        /// <summary>
        /// Retrieves the folder object for the folder at the specified path.
        /// </summary>
        /// <returns>The StorageFolder object representing the folder at the specified path.</returns>
        public static Task<StorageFolder> GetFolderFromPathAsync(string folder)
        {
            if (!Directory.Exists(folder))
                throw new DirectoryNotFoundException(folder);

            var result = new StorageFolder(folder);
            return Task.FromResult(result);
        }

        public Task<StorageFile> CreateFileAsync(string fileName, CreationCollisionOption collisionOption)
        {
            string filePath = System.IO.Path.Combine(Path, fileName);
            if (File.Exists(filePath))
            {
                // FailIfExists throws, and GenerateUniqueName switches to a GUID name that keeps
                // the extension, for example "a.js" becomes "<guid>.js". ReplaceExisting deletes
                // the file so an empty one is created below, and any other option opens the
                // existing file unchanged.
                if (collisionOption == CreationCollisionOption.FailIfExists)
                    throw new IOException("File already exists. " + fileName);

                if (collisionOption == CreationCollisionOption.GenerateUniqueName)
                {
                    // Produces a unique filename such as:
                    //  972fd125-ca7b-44de-aa98-dcc5989d85aa.js
                    string extension = System.IO.Path.GetExtension(fileName);
                    string uniqueName = string.Format("{0}{1}", Guid.NewGuid(), extension);
                    filePath = System.IO.Path.Combine(Path, uniqueName);
                }
                else if (collisionOption == CreationCollisionOption.ReplaceExisting)
                    File.Delete(filePath);
            }

            // File.Open returns an open stream. Disposing it at once releases the handle and
            // leaves a zero-length file if none existed; an existing file keeps its content.
            using (File.Open(filePath, FileMode.OpenOrCreate))
            {
            }

            var file = new StorageFile(filePath);
            return Task.FromResult(file);
        }

        internal Task<StorageFile> CreateFileAsync(string fileName)
        {
            string filePath = System.IO.Path.Combine(Path, fileName);
            // File.Create truncates an existing file, so this overload always leaves an empty
            // file.
            using (File.Create(filePath))
            {
            }

            var file = new StorageFile(filePath);
            return Task.FromResult(file);
        }
    }


    internal class StorageUtility
    {
        internal static void SaveImage(
            Bitmap scaledBitmap,
            IsolatedStorageFile isoStore,
            string backgroundImagesDirectoryName,
            string fileName)
        {
            // Creating the directory first gives CreateFile a place to write the file.
            if (!isoStore.DirectoryExists(backgroundImagesDirectoryName))
                isoStore.CreateDirectory(backgroundImagesDirectoryName);
            string backgroundImagePath = backgroundImagesDirectoryName+"/"+fileName;
            // CreateFile replaces any file of that name; the bitmap is compressed as a JPEG at
            // quality 90 straight into the stream, which the using block closes.
            using (IsolatedStorageFileStream myStream = isoStore.CreateFile(backgroundImagePath))
                scaledBitmap.Compress(Bitmap.CompressFormat.Jpeg, 90, myStream);
        }
    }

}

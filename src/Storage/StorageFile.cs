/*
 * Wraps a file path in async-shaped methods that run synchronous System.IO calls and return
 * already completed tasks. CopyAsync and MoveAsync handle name collisions the same way:
 * FailIfExists throws IOException, GenerateUniqueName replaces the name with a new GUID plus the
 * original extension, and ReplaceExisting overwrites. MoveAsync and RenameAsync change Path on
 * this instance, while CopyAsync returns a new StorageFile for the copy.
 */
using System;
using System.IO;
using System.Threading.Tasks;

namespace Lanrabex.Storage
{
	//simplified version of a UWP StorageFile
	public class StorageFile
	{
		private string path;
		public string Path
		{ 
			get
			{
				return path;
			}
			set
			{
				path = value;
			}
		}

		public string Name { get; set; }

		public StorageFile(string path)
		{
			Path = path;
			// Name is computed only here; when MoveAsync or RenameAsync later change Path, Name
			// keeps its old value.
			Name = System.IO.Path.GetFileName(path);
		}

		public Task<StorageFile> CopyAsync(StorageFolder destinationFolder, string fileName, NameCollisionOption collisionOption)
		{
			// The destination folder must already exist; this method does not create it.
			if (!System.IO.Directory.Exists(destinationFolder.Path))
				throw new DirectoryNotFoundException(destinationFolder.Path);

			string destinationFilePath = System.IO.Path.Combine(destinationFolder.Path, fileName);
			bool replaceExisting = false;

			if (System.IO.File.Exists(destinationFilePath))
			{
				// The collision option matters only when the target name is taken. For example,
				// copying "a.txt" into a folder that already holds "a.txt" with GenerateUniqueName
				// gives a name such as a new GUID followed by ".txt".
				if (collisionOption == NameCollisionOption.FailIfExists)
				{
					throw new IOException($"File already exists.{destinationFilePath}");
				}
				else if (collisionOption == NameCollisionOption.GenerateUniqueName)
				{
					string extension = System.IO.Path.GetExtension(fileName);
					string newFileName = string.Format("{0}{1}", Guid.NewGuid(), extension);
					destinationFilePath = System.IO.Path.Combine(destinationFolder.Path, newFileName);

				}
				else if (collisionOption == NameCollisionOption.ReplaceExisting)
				{
					// Lets File.Copy overwrite the existing file.
					replaceExisting = true;
				}
			}

			System.IO.File.Copy(this.Path, destinationFilePath, replaceExisting);
			return Task.FromResult<StorageFile>(new StorageFile(destinationFilePath));
		}

		public Task<System.IO.FileStream> OpenAsync(FileAccessMode mode)
		{
			FileStream fileStream;

			if (mode == FileAccessMode.Read)
			{
				fileStream = System.IO.File.OpenRead(this.Path);
			}
			else
			{
				// Any mode other than Read opens the file for read and write and creates it when
				// absent; OpenOrCreate does not truncate, so shorter writes leave old trailing
				// bytes.
				fileStream = System.IO.File.Open(this.Path, System.IO.FileMode.OpenOrCreate);
			}

			return Task.FromResult(fileStream);
		}

		public Task<System.IO.FileStream> OpenSequentialReadAsync()
		{
			// Behaves like OpenAsync with FileAccessMode.Read.
			return Task.FromResult(System.IO.File.OpenRead(this.Path));
		}

		public Task<FileProperties> GetBasicPropertiesAsync()
		{
			FileInfo info = new FileInfo(Path);
			// FileInfo reads the file's metadata here, so a missing file fails at this point.
			return Task.FromResult<FileProperties>(new FileProperties(info));
		}


		public Task DeleteAsync()
		{
			// File.Delete does not throw when the file is already gone.
			System.IO.File.Delete(Path);
			return Task.CompletedTask;
		}

		public Task MoveAsync(StorageFolder destinationFolder, string fileName, NameCollisionOption collisionOption)
		{
			if (!System.IO.Directory.Exists(destinationFolder.Path))
				throw new System.IO.DirectoryNotFoundException(destinationFolder.Path);

			string sourceFilePath = this.Path;

			// Unlike CopyAsync, MoveAsync checks the source before touching the destination.
			if (!System.IO.File.Exists(sourceFilePath))
				throw new IOException($"Source file does not exists. {sourceFilePath}");

			string destinationFilePath = System.IO.Path.Combine(destinationFolder.Path, fileName);

			if (System.IO.File.Exists(destinationFilePath))
			{
				if (collisionOption == NameCollisionOption.FailIfExists)
				{
					throw new IOException($"File already exists.{destinationFilePath}");
				}
				else if (collisionOption == NameCollisionOption.GenerateUniqueName)
				{
					string extension = System.IO.Path.GetExtension(fileName);
					string newFileName = string.Format("{0}{1}", Guid.NewGuid(), extension);
					destinationFilePath = System.IO.Path.Combine(destinationFolder.Path, newFileName);
				}
				else if (collisionOption == NameCollisionOption.ReplaceExisting)
				{
					// The existing file is deleted first because the two-argument File.Move does
					// not overwrite.
					System.IO.File.Delete(destinationFilePath);
				}
			}

			System.IO.File.Move(sourceFilePath, destinationFilePath);
			// Path changes only after the move succeeds.
			this.Path = destinationFilePath;
			return Task.CompletedTask;
		}

		public Task RenameAsync(string newFileName)
		{
			string sourceFilePath = this.Path;
			// The file stays in its directory. Path follows the new name afterwards.
			string destinationFilePath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(sourceFilePath), newFileName);
			// There is no collision handling here; File.Move throws if the new name is already
			// taken.
			System.IO.File.Move(sourceFilePath, destinationFilePath);
			this.Path = destinationFilePath;
			return Task.CompletedTask;
		}
	}
}

/*
 * Provides one shared ApplicationData whose local folder is the user's Personal special folder;
 * the nested class's static constructor creates the instance the first time Current is read.
 */
using System;
using Lanrabex.Storage;

namespace Windows.Storage
{
    class ApplicationData
    {
        private string localFolderPath;

        private ApplicationData()
        {

        }

        public static ApplicationData Current => Nested.instance;

        public string LocalFolderPath
        {
            get
            {
                if (this.localFolderPath == null)
                {
                    this.localFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                }

                return this.localFolderPath;
            }
        }

        /// <summary>
        /// Builds a new StorageFolder on each read, over the cached path.
        /// </summary>
        public StorageFolder LocalFolder => new StorageFolder(LocalFolderPath);

        private class Nested
        {
            internal static readonly ApplicationData instance;

            static Nested()
            {
                instance = new ApplicationData();
            }
        }
    }
}

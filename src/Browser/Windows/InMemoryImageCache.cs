/*
 * Holds image bytes in memory keyed by string, with no eviction; entries stay until Clear is
 * called.
 */
using System.Collections.Generic;

namespace Lanrabex.Browser.Windows
{
    internal class InMemoryImageCache : IInMemoryImageCache
    {
        private readonly Dictionary<string, byte[]> imageDictionary = new Dictionary<string, byte[]>();
        
        public bool TryGetImageBytes(string imageKey, out byte[] imageBytes)
        {
            if (imageDictionary.TryGetValue(imageKey, out imageBytes))
            {
                return true;
            }

            return false;
        }

        public byte[] this[string key]
        {
            get
            {
                // A missing key throws KeyNotFoundException here, whereas TryGetImageBytes returns
                // false with null bytes.
                return imageDictionary[key];
            }
            set
            {
                imageDictionary[key] = value;
            }
        }

        public void Clear()
        {
            imageDictionary.Clear();
        }
    }
}

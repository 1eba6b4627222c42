/*
 * Returns a symbology-to-name dictionary built from static caches that are created on first use.
 * Each caller gets its own copy, so editing or binding one result never alters the cache.
 */
using System.Collections.Generic;
using Calcium.Reflection;
using Lanrabex.Browser.Enterprise.SymbologyModel;

namespace Lanrabex.Browser.Enterprise
{
    internal class SymbologyUtility
    {
        private static Dictionary<BarcodeSymbologyId, string> symbologyDictionary;
        private static List<BarcodeSymbologyId> symbologyCodes;

        internal static Dictionary<BarcodeSymbologyId, string> GetSymbologies()
        {
            PopulateSymbologyCodes();
            PopulateSymbologyDictionary(symbologyCodes);
            var copy = new Dictionary<BarcodeSymbologyId, string>(symbologyDictionary); //copy prevents binding problems
            return copy;
        }

        private static void PopulateSymbologyDictionary(List<BarcodeSymbologyId> symbologyCodes)
        {
            // Both populate methods return at once when their cache exists, so they do their work
            // only on the first call. The code list is created first because it is passed in here.
            if (symbologyDictionary != null)
                return;
            symbologyDictionary = new Dictionary<BarcodeSymbologyId, string>();
            foreach(var code in symbologyCodes) 
            {
            }
        }

        private static void AddSymbologyToDictionary(Dictionary<uint, string> dictionary, uint symbology)
        {
        }

        private static void PopulateSymbologyCodes()
        {
            if (symbologyCodes != null)
                return;
            symbologyCodes = new List<BarcodeSymbologyId>();
        }
    }
}

/*
 * Builds a map from every BarcodeSymbologyId value to its enum name on first use and caches it.
 * Every later call returns that same dictionary instance.
 */
using System.Collections.Generic;
using Calcium.Reflection;
using Lanrabex.Browser.Enterprise.SymbologyModel;

namespace Lanrabex.Browser.Enterprise
{
    internal class KnownSymbologies
    {
        private static Dictionary<BarcodeSymbologyId, string> symbologyDictionary;

        internal static Dictionary<BarcodeSymbologyId, string> GetKnownSymbologies()
        {
            if (symbologyDictionary == null)
            {
                symbologyDictionary = new Dictionary<BarcodeSymbologyId, string>();
                foreach (var id in EnumToListConverter.CreateEnumValueList<BarcodeSymbologyId>())
                {
                    // Indexer assignment instead of Add, so enum members that share a numeric
                    // value overwrite one another rather than throw.
                    symbologyDictionary[id] = id.ToString();
                }
            }
            return symbologyDictionary;
        }
    }
}

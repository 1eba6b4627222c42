/*
 * Maps each CharacterSet value to a text name through a fixed lookup table that the ToName
 * extension method reads.
 */
using System.Collections.Generic;

namespace Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders
{
    static class CharacterSetExtensions
    {
        /// <summary>
        /// Built once, with 13 entries; any enum member added later also needs an entry here.
        /// </summary>
        private static readonly Dictionary<CharacterSet, string> names = new Dictionary<CharacterSet, string>
        {
            {CharacterSet.utf8, "UTF-8"},
            {CharacterSet.windows1250, "windows-1250"},
            {CharacterSet.windows1251, "windows-1251"},
            {CharacterSet.windows1252, "windows-1252"},
            {CharacterSet.windows1253, "windows-1253"},
            {CharacterSet.windows1254, "windows-1254"},
            {CharacterSet.windows1255, "windows-1255"},
            {CharacterSet.windows1256, "windows-1256"},
            {CharacterSet.windows1257, "windows-1257"},
            {CharacterSet.windows1258, "windows-1258"},
            {CharacterSet.big5, "big5"},
            {CharacterSet.shift_JIS, "Shift_JIS"},
            {CharacterSet.gbk, "GBK"},
        };

        public static string ToName(this CharacterSet value)
        {
            // Uses the dictionary indexer, so a value with no entry throws KeyNotFoundException
            // instead of returning null.
            return names[value];
        }
    }
}

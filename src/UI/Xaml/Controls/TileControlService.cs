using System.Collections.Generic;

namespace Lanrabex.UI.Xaml.Controls
{
    /// <summary>
    /// Keeps the names of the tile groups whose tile animations are halted.
    /// </summary>
    public static class TileControlService
    {
        static readonly HashSet<string> frozenGroups = new HashSet<string>();

        public static void FreezeGroup(string groupName)
        {
            lock (frozenGroups) frozenGroups.Add(groupName ?? string.Empty);
        }

        public static void UnfreezeGroup(string groupName)
        {
            lock (frozenGroups) frozenGroups.Remove(groupName ?? string.Empty);
        }
    }
}

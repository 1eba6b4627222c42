/*
 * Key direction as a flags enum. Up is 0, so only Down sets a bit.
 */
using System;
using System.Reflection;

namespace Lanrabex.Input
{
    [Serializable]
    [Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
    [Flags]
	public enum KeyMovements
    {
        /// <summary>
        /// Because Up is zero, HasFlag(Up) returns true for every value.
        /// </summary>
        Up = 0x00,
        Down = 0x01
    }
}

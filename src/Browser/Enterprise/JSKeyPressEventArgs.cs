/*
 * Holds a key's id and state plus a Handled flag, and is marked serializable for transfer.
 */
using System;
using System.Reflection;

namespace Lanrabex.Browser.Enterprise
{
    [Serializable, Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
    public class JSKeyPressEventArgs
    {
        public string ButtonId { get; set; }
        public KeyModel.KeyState State { get; set; }
        public bool Handled { get; set; }
    }
}

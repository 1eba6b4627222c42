/*
 * Event data holding an enabled flag before and after a change, raised by the Enabled setter of
 * ThemedSwitch.
 */
using System;

namespace Lanrabex.UI.Controls
{
    public class EnabledChangedEventArgs : EventArgs
    {
        public bool OldValue { get; }

        public bool NewValue { get; }

        public EnabledChangedEventArgs(bool oldValue, bool newValue)
        {
            this.OldValue = oldValue;
            this.NewValue = newValue;
        }
    }
}

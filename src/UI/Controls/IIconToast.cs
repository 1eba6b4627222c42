/*
 * A toast with an icon given as symbol, font and hex colour strings, plus a caption, a body and a
 * Tap event.
 */
using System;

namespace Lanrabex.UI.Controls
{
    public interface IIconToast
    {
        string IconSymbol { get; set; }

        string IconFont { get; set; }

        string IconColorHex { get; set; }

        string Caption { get; set; }

        string Body { get; set; }

        event EventHandler<EventArgs> Tap;
    }
}

/*
 * A meter that plays, pauses, stops (optionally animated), shows or hides, and raises Click.
 */
using System;

namespace Lanrabex.UI.Controls
{
    internal interface IVUMeter
    {
        event EventHandler<EventArgs> Click;

        void Play();

        void Pause();

        void Stop(bool animate);

        bool Visible { get; set; }
    }
}

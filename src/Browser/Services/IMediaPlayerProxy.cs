/*
 * Media player states with description texts, and a proxy whose only member is a StateChanged
 * event carrying SpeachReaderStateChangedEventArgs. The Math alias makes Math mean System.Math,
 * since the file also imports Java.Lang, which has its own Math type.
 */
using System.ComponentModel;
using Android.Media;
using Java.Lang;
using Math = System.Math;

namespace Lanrabex.Browser.Services
{
	using System;
	using System.Reflection;

    [Obfuscation(ApplyToMembers = true, Exclude = true, Feature = "renaming")]
    public enum MediaPlayerState
    {
        /// <summary>
        /// Stopped is zero and so is the default; the values then run Paused 1, Started 2 and
        /// Resumed 3.
        /// </summary>
        [Description( "Media player has stopped" )]
        Stopped = 0,
        [Description( "Media player has paused" )]
        Paused = 1,
        [Description( "Media player has started" )]
        Started = 2,
        [Description( "Media player has resumed" )]
        Resumed = 3
    }

    interface IMediaPlayerProxy {
		event EventHandler<SpeachReaderStateChangedEventArgs> StateChanged;
    }
}

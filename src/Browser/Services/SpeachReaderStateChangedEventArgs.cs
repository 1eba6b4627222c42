/*
 * Event data carrying the reader's media player state, with a shortcut telling whether it stopped.
 */
using System;

namespace Lanrabex.Browser.Services
{
	public class SpeachReaderStateChangedEventArgs : EventArgs
	{
		public SpeachReaderStateChangedEventArgs(MediaPlayerState state)
		{
			State = state;
		}

		public MediaPlayerState State { get; }

		public bool Stopped => State == MediaPlayerState.Stopped;
	}
}

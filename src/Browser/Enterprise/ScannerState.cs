/*
 * Serializable scanner states numbered 0 to 8 in declaration order, so Started is the default.
 */
using System;

namespace Lanrabex.Browser.Enterprise {
	[Serializable]
	public enum ScannerState {
		Started = 0,
		Stopped = 1,
		ReaderOpen = 2,
		ReaderClosed = 3,
		Running = 4,
		Paused = 5,
		Idle = 6,
		Enabled = 7,
		Disabled = 8
	}
}

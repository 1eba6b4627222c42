using System;

namespace Lanrabex.Browser.Enterprise {
	/// <summary>
	/// The numeric values are explicit, so Started stays 0 and any persisted value keeps its
	/// meaning.
	/// </summary>
	[Serializable]
	public enum ScannerState {
		Started = 0,
		Stopped = 1
	}
}

using System;

namespace Lanrabex.Browser.Services
{
	/// <summary>
	/// Publishes a PeriodicSignal every DispatchPeriod while the app is in use.
	/// </summary>
	interface IPeriodicSignallingService
	{
		TimeSpan DispatchPeriod { get; set; }
	}
}

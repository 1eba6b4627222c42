/*
 * Holds the time span given at construction, which can never change afterwards.
 */
using System;

namespace Lanrabex.Browser.Services
{
	public class PeriodicSignal
	{
		public PeriodicSignal(TimeSpan periodSinceLastSignal)
		{
			PeriodSinceLastSignal = periodSinceLastSignal;
		}

		public TimeSpan PeriodSinceLastSignal { get; }
	}
}

/*
 * Maps how long ago the license nag was first shown to a countdown length and whether it can be
 * dismissed at once, with a grace period of days and an optional cap on seconds.
 */
using Calcium.InversionOfControl;
using System;

namespace Lanrabex.Browser.Views
{
	public class NagResult
	{
		public int SecondsRemaining { get; }
		public bool Dismissible { get; }

		public NagResult(int secondsRemaining, bool dismissible)
		{
			this.SecondsRemaining = secondsRemaining;
			this.Dismissible = dismissible;
		}
	}

	internal class NagLogic : INagLogic
	{
		private readonly uint daysWithoutTimer;
		private readonly uint? secondsMax;
		private const uint daysWithoutTimerDefault = 14;
		private const uint secondsMaxDefault = 15;

		[InjectDependencies]
		public NagLogic() : this(daysWithoutTimerDefault, secondsMaxDefault)
		{}

		public NagLogic(uint daysWithoutTimer = daysWithoutTimerDefault, uint? secondsMax = secondsMaxDefault)
		{
			this.daysWithoutTimer = daysWithoutTimer;
			this.secondsMax = secondsMax;
		}

		/// <summary>
		/// Seconds equal whole days past the grace period, capped by secondsMax when set. With
		/// defaults, first shown 20 days ago gives 20 − 14 = 6 seconds; 40 days ago gives 26,
		/// capped to 15; null or within 14 days gives 0.
		/// </summary>
		public NagResult GetNagResult(DateTime? licenseNagFirstShownUtc)
        {
			var seconds = 0;
			if(licenseNagFirstShownUtc != null)
            {
				var days = (DateTime.UtcNow - licenseNagFirstShownUtc.Value).Days - (int)this.daysWithoutTimer;
				if(days > 0)
                {
					seconds = this.secondsMax != null ? Math.Min(days, (int)this.secondsMax) : days;
                }
            }
			// Dismissible only when there is no countdown.
			var dismissible = seconds < 1;
			return new NagResult(seconds, dismissible);
        }
	}
}

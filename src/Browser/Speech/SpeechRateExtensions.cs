using System;

namespace Lanrabex.Browser.Speech
{
	public static class SpeechRateExtensions
	{
		/// <summary>
		/// The speech rate as a multiple of the normal rate (Medium is 1), within the 0.1 to 2.0
		/// range of the listen-to-page rate setting.
		/// </summary>
		public static double ConvertToDoubleRate(this SpeechRate speechRate)
		{
			switch (speechRate)
			{
				case SpeechRate.ExtraSlow: return 0.5;
				case SpeechRate.Slow: return 0.75;
				case SpeechRate.Medium: return 1.0;
				case SpeechRate.Fast: return 1.5;
				case SpeechRate.ExtraFast: return 2.0;
				default: throw new ArgumentOutOfRangeException(nameof(speechRate), speechRate, null);
			}
		}
	}
}

using System;

namespace Lanrabex.DeviceSupport
{
	static class RangeExtensions
	{
		/// <summary>
		/// Returns <paramref name="value"/>, or throws ArgumentOutOfRangeException when it is outside
		/// <paramref name="minimum"/>..<paramref name="maximum"/>.
		/// </summary>
		internal static int AssertIsBetweenInclusive(this int value, int minimum, int maximum)
			=> value >= minimum && value <= maximum ? value
				: throw new ArgumentOutOfRangeException(nameof(value), value, $"Must be between {minimum} and {maximum}.");
	}
}

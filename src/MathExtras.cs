using System;

namespace Lanrabex
{
	public static class MathExtras
	{
		/// <summary>
		/// Returns <paramref name="value"/> limited to the range from <paramref name="minimum"/> to <paramref name="maximum"/>.
		/// </summary>
		public static T Clamp<T>(this T value, T minimum, T maximum) where T : IComparable<T>
		{
			if (value.CompareTo(minimum) < 0)
			{
				return minimum;
			}

			return value.CompareTo(maximum) > 0 ? maximum : value;
		}
	}
}

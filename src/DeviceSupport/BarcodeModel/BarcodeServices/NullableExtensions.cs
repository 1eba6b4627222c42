using System;

namespace Lanrabex.DeviceSupport.BarcodeModel.BarcodeServices
{
	static class NullableExtensions
	{
		/// <summary>
		/// Runs <paramref name="setAction"/> only when the setting has a value, so an unset setting
		/// leaves the reader's own value in place.
		/// </summary>
		internal static void SetIfHasValue<T>(this T? value, Action<T> setAction) where T : struct
		{
			if (value.HasValue)
				setAction(value.Value);
		}
	}
}

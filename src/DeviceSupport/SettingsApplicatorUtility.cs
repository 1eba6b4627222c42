/*
 * Applies a setting only when one is supplied. A null nullable or a null string skips the setter,
 * while an empty string is non-null and is passed on.
 */
using System;

namespace Lanrabex.DeviceSupport
{
	internal class SettingsApplicatorUtility
	{
		internal static void SetIfHasValue(bool? nullable, Action<bool> setAction)
		{
			if (nullable.HasValue)
				setAction(nullable.Value);
		}

		internal static void SetIfHasValue(string value, Action<string> setAction)
		{
			if (value != null)
				setAction(value);
		}

		internal static void SetIfHasValue(int? nullable, Action<int> setAction)
		{
			if (nullable.HasValue)
				setAction(nullable.Value);
		}
	}
}

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Lanrabex.Data
{
	public static class DatabaseUtility
	{
		/// <summary>
		/// Gives the ids of the items as a comma separated list for an SQL IN expression,
		/// or null when there are no items.
		/// </summary>
		public static string GetIdInExpression<T>(IEnumerable<T> items, Func<T, int> getId)
		{
			var ids = items?.Select(item => getId(item).ToString(CultureInfo.InvariantCulture)).ToList();
			return ids == null || ids.Count == 0 ? null : string.Join(",", ids);
		}
	}
}

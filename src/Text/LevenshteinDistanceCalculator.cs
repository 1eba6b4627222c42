using System;

namespace Lanrabex.Text
{
	/// <summary>
	/// Implementation courtesy of Wikipedia: http://en.wikipedia.org/wiki/Levenshtein_distance
	/// </summary>
	internal static class LevenshteinDistanceCalculator
	{
		/// <summary>
		/// Calculates the distance between two strings.
		/// </summary>
		public static int CalculateDistance(string s, string t)
		{
			// Step 1
			int n = s.Length;
			int m = t.Length;
			// d[i, j] holds the distance between the first i chars of s and the first j chars of
			// t. For example, "kitten" to "sitting" gives 3.
			int[,] d = new int[n + 1, m + 1];

			// Step 2 
			if (n == 0) return m;
			if (m == 0) return n;

			// Step 3
			for (int i = 0; i <= n; d[i, 0] = i++) { }
			// Row and column zero hold the cost of building a prefix from empty.
			for (int j = 0; j <= m; d[0, j] = j++) { }

			// Step 4
			for (int i = 1; i <= n; i++)
			{
				//Step 5
				for (int j = 1; j <= m; j++)
				{
					// Step 6
					int cost = (t[j - 1] == s[i - 1]) ? 0 : 1;
					// Step 7
					d[i, j] = Math.Min(Math.Min(d[i - 1, j] + 1, d[i, j - 1] + 1), d[i - 1, j - 1] + cost);
				}
			}
			// Step 8
			return d[n, m];
		}
	}
}

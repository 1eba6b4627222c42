// Stand-in for android.content.res.ColorStateList: colours per view state set; the default colour is the last entry.
using System;
using System.Linq;

namespace Android.Content.Res
{
	public class ColorStateList : Java.Lang.Object
	{
		readonly int[][] states; readonly int[] colors;
		public ColorStateList(int[][] states, int[] colors) { this.states = states; this.colors = colors; }
		public static ColorStateList ValueOf(Android.Graphics.Color color) => new ColorStateList(new[] { new int[0] }, new[] { color.ToArgb() });
		public int DefaultColor => colors.Length == 0 ? 0 : colors[colors.Length - 1];
		public bool IsStateful => states.Length > 1;
		/// <summary>The colour of the first entry whose states all hold (a negative id means "not that state").</summary>
		public int GetColorForState(int[] stateSet, int defaultColor)
		{
			for (int i = 0; i < states.Length; i++)
				if (states[i].All(s => s < 0 ? !stateSet.Contains(-s) : stateSet.Contains(s))) return colors[i];
			return defaultColor;
		}
	}
}

using System;

namespace Lanrabex.UI
{
	public static class ScalingTool
	{
		/// <summary>
		/// Scales a size to fit within the maximum size, keeping its proportions.
		/// </summary>
		public static void ScaleAndConstrainProportions(double width, double height, double maxWidth, double maxHeight,
			out double scaledWidth, out double scaledHeight)
		{
			var ratio = Math.Min(maxWidth / width, maxHeight / height);
			scaledWidth = width * ratio;
			scaledHeight = height * ratio;
		}
	}
}

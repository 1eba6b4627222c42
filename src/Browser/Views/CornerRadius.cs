/*
 * Holds four integer radii for a box's corners: top-left, top-right, bottom-right and bottom-left.
 */
namespace Lanrabex.Browser.Views
{
	public class CornerRadius
	{
		public int TopLeft { get; set; }
		public int TopRight { get; set; }
		public int BottomRight { get; set; }
		public int BottomLeft { get; set; }

		public CornerRadius(int topLeft, int topRight, int bottomRight, int bottomLeft)
		{
			TopLeft = topLeft;
			TopRight = topRight;
			BottomRight = bottomRight;
			BottomLeft = bottomLeft;
		}

		/// <summary>
		/// Leaves all four radii at zero until the properties are set.
		/// </summary>
		public CornerRadius()
		{
		}
	}
}

/*
 * Holds four optional edge margins; any edge may be left null.
 */
namespace Lanrabex.Browser.Controls
{
	public class Margin
	{
		public int? Left { get; set; }
		public int? Top { get; set; }
		public int? Right { get; set; }
		public int? Bottom { get; set; }
	}
}

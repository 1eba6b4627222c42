/*
 * Declares an internal class whose only member is an empty parameterless constructor.
 */
namespace Lanrabex.Browser.Controls
{
	class HidingScrollListener
	{
		public HidingScrollListener()
		{
		}
	}
}

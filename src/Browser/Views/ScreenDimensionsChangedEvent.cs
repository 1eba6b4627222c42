/*
 * Has no members; an instance carries no data beyond its type.
 */
namespace Lanrabex.Browser.Views
{
	public class ScreenDimensionsChangedEvent
	{
	}
}

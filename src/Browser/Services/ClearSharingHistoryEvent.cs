/*
 * An empty class with no members, so its type alone carries any meaning.
 */
namespace Lanrabex.Browser.Services
{
	class ClearSharingHistoryEvent
	{
	}
}

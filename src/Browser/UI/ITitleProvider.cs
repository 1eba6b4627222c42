/*
 * Supplies a read-only Title string.
 */
namespace Lanrabex.Browser.UI
{
    public interface ITitleProvider {
        string Title { get; }
	}
}

/*
 * A theme exposes its colours as an array of strings.
 */
namespace Lanrabex.Browser.Theming
{
	public interface IColorTheme {
        string[] Colors { get; }
	}
}

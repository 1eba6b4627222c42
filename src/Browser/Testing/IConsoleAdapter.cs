/*
 * Writes a line of text to a console adapter.
 */
namespace Lanrabex.Browser.Testing
{
	interface IConsoleAdapter
	{
		void WriteLine(string text);
	}
}

/*
 * Key actions Down, Up and Multiple, valued 0, 1 and 2.
 */
namespace Lanrabex.Browser.Services
{
	public enum KeyAction
	{
		Down = 0,
		Up = 1,
		Multiple = 2
	}
}

/*
 * Media buttons, with Play at zero and Pause declared last at 4.
 */
namespace Lanrabex.Browser.Services
{
	public enum MediaButton
	{
		Play = 0,
		PlayPause = 1,
		Next = 2,
		Previous = 3,
		Pause = 4
	}
}

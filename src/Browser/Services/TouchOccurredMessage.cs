namespace Lanrabex.Browser.Services
{
	/// <summary>
	/// Published when the user touches the screen.
	/// </summary>
	public class TouchOccurredMessage
	{
	}
}

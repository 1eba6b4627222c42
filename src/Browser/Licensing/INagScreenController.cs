namespace Lanrabex.Browser.Licensing
{
	/// <summary>
	/// Shows the evaluation-version reminder from time to time while the app is unlicensed.
	/// </summary>
	interface INagScreenController
	{
	}
}

namespace Lanrabex.Browser
{
	/// <summary>
	/// The localized strings that views bind to.
	/// </summary>
	public class BindableResources
	{
		public Strings Strings { get; } = new Strings();
	}
}

namespace Lanrabex.Browser.Enterprise
{
	/// <summary>
	/// Published when the set of options changed (new user roles, an imported configuration), so
	/// the options screen rebuilds.
	/// </summary>
	public class OptionsChangedMessage
	{
		public OptionsChangedMessage(object sender)
		{
			Sender = sender;
		}

		public object Sender { get; }
	}
}

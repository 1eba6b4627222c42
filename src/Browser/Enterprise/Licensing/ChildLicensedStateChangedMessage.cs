using Calcium.Messaging;

namespace Lanrabex.Browser.Enterprise.Licensing
{
	/// <summary>
	/// Published by a licensing service when its licensed state changes; the payload is the new state.
	/// </summary>
	public class ChildLicensedStateChangedMessage : MessageBase<bool>
	{
		public ChildLicensedStateChangedMessage(object sender, bool isLicensed) : base(sender, isLicensed)
		{
		}
	}
}

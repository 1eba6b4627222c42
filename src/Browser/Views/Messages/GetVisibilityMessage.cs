using System;
using Calcium.Messaging;

namespace Lanrabex.Browser.Views.Messages
{
	/// <summary>
	/// Asks whether the view of T is visible; the subscriber that shows it fills in Visible,
	/// which stays null when none answers.
	/// </summary>
	public class GetVisibilityMessage<T> : MessageBase<Type>
	{
		public bool? Visible { get; set; }

		public GetVisibilityMessage(object sender) : base(sender, typeof(T))
		{
		}
	}
}

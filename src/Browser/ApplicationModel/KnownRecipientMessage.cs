using Calcium.Messaging;

namespace Lanrabex.Browser.ApplicationModel
{
	/// <summary>
	/// A message addressed to one object; every subscriber receives it and compares itself with
	/// the recipient.
	/// </summary>
	public class KnownRecipientMessage<T> : MessageBase<T>
	{
		public T Recipient => Payload;

		public KnownRecipientMessage(T recipient) : base(recipient, recipient)
		{
		}
	}

	/// <summary>
	/// Tells a view model whether its view is visible.
	/// </summary>
	public class ViewVisibilityChangedMessage : KnownRecipientMessage<object>
	{
		public ViewVisibility ViewVisibility { get; private set; }

		public ViewVisibilityChangedMessage(object recipient, ViewVisibility viewVisibility) : base(recipient)
		{
			ViewVisibility = viewVisibility;
		}
	}

	/// <summary>
	/// Published when a view model has carried out its principle action, such as opening a
	/// history item, so that its view can close.
	/// </summary>
	public class ActionPerformedEvent : MessageBase<object>
	{
		public enum ActionType
		{
			Principle = Lanrabex.Browser.ApplicationModel.PerformedActionType.Principle,
			Secondary = Lanrabex.Browser.ApplicationModel.PerformedActionType.Secondary,
			LinkClick
		}

		public object Performer => Payload;

		public ActionType PerformedActionType { get; private set; }

		public ActionPerformedEvent(object performer, PerformedActionType actionType) : base(performer, performer)
		{
			PerformedActionType = (ActionType)actionType;
		}
	}

	/// <summary>
	/// Published when the back key is pressed; a subscriber that handles it sets Cancel.
	/// </summary>
	public class BackKeyPressedEvent : CancellableMessageBase
	{
		public BackKeyPressedEvent(object sender) : base(sender, null)
		{
		}
	}

	/// <summary>
	/// Asks the view showing the target, given by id or by object, to bring it forward.
	/// </summary>
	public class MakeActiveRequest : MessageBase<object>
	{
		public string TargetIdToMakeActive { get; private set; }

		public object TargetToMakeActive { get; private set; }

		public MakeActiveRequest(object sender, string targetId) : base(sender, targetId)
		{
			TargetIdToMakeActive = targetId;
		}

		public MakeActiveRequest(object sender, object target) : base(sender, target)
		{
			TargetToMakeActive = target;
		}
	}
}

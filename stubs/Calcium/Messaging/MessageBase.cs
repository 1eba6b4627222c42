// Stands in for Calcium's message base classes.
using System;

namespace Calcium.Messaging
{
	public class MessageBase<TPayload>
	{
		public MessageBase(object sender, TPayload payload)
		{
			Sender = sender;
			Payload = payload;
		}

		public object Sender { get; private set; }

		public TPayload Payload { get; set; }
	}

	/// <summary>A message a subscriber may cancel; the publisher reads Cancel once publishing returns.</summary>
	public class CancellableMessageBase<TPayload> : MessageBase<TPayload>
	{
		public CancellableMessageBase(object sender, TPayload payload) : base(sender, payload) { }

		public bool Cancel { get; set; }
	}

	public class CancellableMessageBase : CancellableMessageBase<object>
	{
		public CancellableMessageBase(object sender, object payload = null) : base(sender, payload) { }
	}

	/// <summary>Tells of a change from OldValue to NewValue; the payload is the new value.</summary>
	public class ValueChangedMessageBase<T> : MessageBase<T>
	{
		public ValueChangedMessageBase(object sender, T oldValue, T newValue) : base(sender, newValue)
		{
			OldValue = oldValue;
		}

		public T OldValue { get; }

		public T NewValue => Payload;
	}
}

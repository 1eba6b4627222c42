/*
 * Defines a cancellable message for a barcode read error, and exposes whatever payload the sender
 * passed to the base message as its error info.
 */
using System;
using System.Reflection;
using Calcium.Messaging;

namespace Lanrabex.Browser.Enterprise
{
	[Serializable]
	[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	internal class BarcodeReadErrorEvent : CancellableMessageBase
	{
		/// <summary>
		/// Set from the local clock when the event is constructed; the public setter lets a sender
		/// overwrite it.
		/// </summary>
		public System.DateTime Timestamp { get; set; } = DateTime.Now;

		public object ErrorInfo => this.Payload;

		public BarcodeReadErrorEvent(object sender, object payload = null) : base(sender, payload)
		{

		}
	}
}

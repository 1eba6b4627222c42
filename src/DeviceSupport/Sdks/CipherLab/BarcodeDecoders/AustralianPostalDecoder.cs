/*
 * Represents the Australian Postal symbology as a CipherLab decoder that has no settings of its
 * own. The constructors pass a memento, a fixed number and the name "AustralianPostal" to
 * CipherLabDecoderBase, and the IBarcodeDecoder members forward every read and write to the base,
 * so all state lives there.
 */
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using Calcium;
using Calcium.IO;
using Calcium.UserOptionsModel;
using Lanrabex.DeviceSupport.BarcodeModel;

namespace Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders
{
	[SuppressMessage("ReSharper", "JoinDeclarationAndInitializer")]
	[SuppressMessage("ReSharper", "RedundantStringFormatCall")]
	[SuppressMessage("ReSharper", "StringLiteralTypo")]
	[SuppressMessage("ReSharper", "UnusedMethodReturnValue.Global")]
	[SuppressMessage("ReSharper", "InconsistentNaming")]
	[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public class AustralianPostalDecoder : CipherLabDecoderBase, IAustralianPostalDecoder
	{
		#region Constructor
		/// <summary>
		/// Chains to the memento constructor with null and leaves any handling of a missing memento
		/// to the base.
		/// </summary>
		public AustralianPostalDecoder() : this(null)
		{
		}

		public AustralianPostalDecoder(BarcodeDecoderMemento momento) : base(
			momento, 116, "AustralianPostal")
		{
		}

		#endregion

		#region Bindable Properties
		#endregion

		#region IBarcodeDecoder Implementation
		/// <summary>
		/// Each explicit member forwards to the matching base member, so interface callers and
		/// class callers share one state; DecoderId and Name have no setter here.
		/// </summary>
		bool IBarcodeDecoder.Enabled
		{
			get { return base.Enabled; }
			set { base.Enabled = value; }
		}
		int IBarcodeDecoder.DeviceSdkId
		{
			get { return base.DeviceSdkId; }
			set { base.DeviceSdkId = value; }
		}
		int IBarcodeDecoder.DecoderId
		{
			get { return base.DecoderId; }
		}
		string IBarcodeDecoder.Name
		{
			get { return base.Name; }
		}
		BarcodeDecoderMemento IBarcodeDecoder.Memento
		{
			get { return base.Memento; }
			set { base.Memento = value; }
		}

		#endregion
	}
}

/*
 * Represents the Aztec symbology as a CipherLab decoder with no settings of its own. The
 * constructors pass a memento, a fixed number and the name "Aztec" to the base class, and the
 * IBarcodeDecoder members forward to the base, so the decoder holds no state itself.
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
	public class AztecDecoder : CipherLabDecoderBase, IAztecDecoder
	{
		#region Constructor
		public AztecDecoder(BarcodeDecoderMemento memento) : base(memento, 122,
			"Aztec")
		{
		}

		/// <summary>
		/// Chains to the memento constructor with null; the base decides what a null memento means.
		/// </summary>
		public AztecDecoder() : this(null)
		{
		}

		#endregion

		#region Bindable Properties
		#endregion

		#region IBarcodeDecoder Implementation
		/// <summary>
		/// Explicit members forward to the base, so both views of the object read and write the
		/// same values; DecoderId and Name are read-only through the interface.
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

/*
 * Represents the Chinese 2 of 5 symbology as a CipherLab decoder with no settings of its own. The
 * constructors pass a memento, a fixed number and the name "Chinese2Of5" to the base class, and
 * the IBarcodeDecoder members only forward to the base, which holds all state.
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
	public class Chinese2Of5Decoder : CipherLabDecoderBase, IChinese2Of5Decoder
	{
		#region Constructor
		/// <summary>
		/// Chains to the memento constructor with null, so the base handles a missing memento.
		/// </summary>
		public Chinese2Of5Decoder() : this(null)
		{
		}

		public Chinese2Of5Decoder(BarcodeDecoderMemento momento) : base(momento,
			121, "Chinese2Of5")
		{
		}


		#endregion

		#region Bindable Properties
		#endregion

		#region IBarcodeDecoder Implementation
		/// <summary>
		/// Each explicit member forwards to the matching base member, so interface and class
		/// callers share state; DecoderId and Name expose no setter here.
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

/*
 * Holds one device SDK's barcode settings and converts them to and from XML. Decoders can be read
 * through a read-only dictionary or looked up by name or native id, but they are changed only
 * through SetBarcodeDecoders and SetDecoder. Success and failure notifications, vibration and its
 * duration are plain settable values. CopyFrom takes another configuration as a source, and the
 * memento can be read or replaced as a whole.
 */
using System.Collections.Generic;
using System.Reflection;
using Lanrabex.DeviceSupport.BarcodeModel;
using Calcium;
using Calcium.IO;
using Lanrabex.DeviceSupport.DeviceModel;

namespace Lanrabex.DeviceSupport
{
    [Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public interface IDeviceConfiguration : IXmlConvertible
	{
		int DeviceSdkId
		{
			get;
			set;
		}

		/// <summary>
		/// Callers cannot add or remove entries through this view, so every change has to go
		/// through the setter methods below.
		/// </summary>
		IReadOnlyDictionary<int, IBarcodeDecoder> BarcodeDecoderDictionary
		{
			get;
		}

		DeviceConfigurationMemento Memento
		{
			get;
			set;
		}

		void SetBarcodeDecoders(IEnumerable<IBarcodeDecoder> barcodeDecoders);

		bool NotifyBarcodeReadFailed
		{
			get;
			set;
		}

		bool NotifyBarcodeReadSuccessful
		{
			get;
			set;
		}

		bool BarcodeVibrate
		{
			get;
			set;
		}

		int BarcodeSuccessVibrateMS
		{
			get;
			set;
		}

		/// <summary>
		/// Try pattern: returns false when nothing matches, so a missing decoder needs no exception
		/// handling.
		/// </summary>
		bool TryGetDecoderWithName(string name, out IBarcodeDecoder decoder);

		bool TryGetDecoderWithNativeId(int decoderId, out IBarcodeDecoder decoder);

		void CopyFrom(IDeviceConfiguration defaultConfig);

		void SetDecoder(IBarcodeDecoder decoder);
	}
}

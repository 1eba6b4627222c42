/*
 * Holds the user options of a Panasonic Toughpad device, a reader switch and a hardware trigger
 * switch, on top of DeviceConfigurationBase. Each property reads a nullable slot of the memento
 * passed to the base and falls back to its default constant when the slot is null. Writes go
 * through Set with the property's own name.
 */
using System.Collections.Generic;
using System.Reflection;
using Calcium.InversionOfControl;
using Calcium.UserOptionsModel;
using Lanrabex.DeviceSupport.BarcodeModel;
using Lanrabex.DeviceSupport.DeviceModel;

namespace Lanrabex.DeviceSupport.Sdks.Panasonic.Toughpad
{
	[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public class ToughpadDeviceConfiguration : DeviceConfigurationBase
	{
		public ToughpadDeviceConfiguration(DeviceConfigurationMemento memento, IEnumerable<IBarcodeDecoder> decoders)
			: base(memento, 60, decoders)
		{
		}

		[InjectDependencies]
		public ToughpadDeviceConfiguration() : this(null, null)
		{
		}

		internal const bool readerEnabledDefaultValue = true;

		/// <summary>
		/// When false, the reader is left disabled once the Toughpad API connects.
		/// </summary>
		[Option(Title = "Reader Enabled", DefaultValue = readerEnabledDefaultValue, Category = "Reader")]
		public bool ReaderEnabled
		{
			// A null Bool01 means the option was never set, so the reader counts as enabled until
			// a value is stored.
			get { return this.Memento.Bool01 ?? readerEnabledDefaultValue; }
			set { this.Set(this.Memento.Bool01, value, newValue => this.Memento.Bool01 = newValue, "ReaderEnabled"); }
		}

		internal const bool hardwareTriggerEnabledDefaultValue = true;

		[Option(Title = "Hardware Trigger Enabled", DefaultValue = hardwareTriggerEnabledDefaultValue, Category = "Reader")]
		public bool HardwareTriggerEnabled
		{
			// Bool02 holds this option, so it must not share a slot with ReaderEnabled.
			get { return this.Memento.Bool02 ?? hardwareTriggerEnabledDefaultValue; }
			set { this.Set(this.Memento.Bool02, value, newValue => this.Memento.Bool02 = newValue, "HardwareTriggerEnabled"); }
		}
	}
}

/*
 * Base for vendor device configurations: settings are read from and written to a
 * DeviceConfigurationMemento, and decoders are held in a dictionary keyed by DecoderId. Property
 * setters go through Set, which writes the memento and raises PropertyChanged only on a real
 * change. ToXElement and FromXElement round-trip the memento and decoders through XML, and
 * CopyFrom clones another configuration while keeping this one's DatabaseId.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Xml.Linq;
using Lanrabex.DeviceSupport.BarcodeModel;

namespace Lanrabex.DeviceSupport.DeviceModel
{
	/// <summary>
	/// Base of every vendor configuration: the settings live in a <see cref="DeviceConfigurationMemento"/>,
	/// the decoders are kept by their native decoder id.
	/// </summary>
	[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public abstract class DeviceConfigurationBase : IDeviceConfiguration, INotifyPropertyChanged
	{
		internal const string RootName = "DeviceConfiguration", DecodersName = "Decoders";
		/// <summary>
		/// Fixed at construction and written into every memento assigned through Memento.
		/// </summary>
		readonly int deviceSdkId;
		DeviceConfigurationMemento memento;
		/// <summary>
		/// One decoder per DecoderId; adding another with the same id replaces the first.
		/// </summary>
		readonly Dictionary<int, IBarcodeDecoder> decoders = new Dictionary<int, IBarcodeDecoder>();

		protected DeviceConfigurationBase(DeviceConfigurationMemento memento, int deviceTypeId, IEnumerable<IBarcodeDecoder> decoders)
		{
			this.deviceSdkId = deviceTypeId;
			// Memento is assigned before the decoders, so it is never null after construction.
			Memento = memento;
			if (decoders != null)
				SetBarcodeDecoders(decoders);
		}

		public event PropertyChangedEventHandler PropertyChanged;

		public int DeviceSdkId
		{
			get => Memento.DeviceSdkId;
			// The new id lasts only until the next Memento assignment, which writes deviceSdkId
			// back.
			set => Memento.DeviceSdkId = value;
		}

		/// <summary>
		/// A new memento is stamped with this configuration's type and SDK id, so that
		/// <see cref="DeviceConfigurationMemento.CreateOwner()"/> can rebuild the configuration.
		/// </summary>
		public DeviceConfigurationMemento Memento
		{
			get => memento;
			set
			{
				memento = value ?? new DeviceConfigurationMemento();
				memento.OriginatorTypeName = GetType().AssemblyQualifiedName;
				memento.DeviceSdkId = deviceSdkId;
				// A null name tells listeners that all properties may have changed.
				OnPropertyChanged(null);
			}
		}

		public IReadOnlyDictionary<int, IBarcodeDecoder> BarcodeDecoderDictionary => decoders;

		public IEnumerable<IBarcodeDecoder> BarcodeDecoders => decoders.Values;

		public void SetBarcodeDecoders(IEnumerable<IBarcodeDecoder> barcodeDecoders)
		{
			decoders.Clear();
			foreach (var decoder in barcodeDecoders)
				decoders[decoder.DecoderId] = decoder;
		}

		public void SetDecoder(IBarcodeDecoder decoder) => decoders[decoder.DecoderId] = decoder;

		/// <summary>
		/// Unset values read as defaults: failed notification false, successful notification and
		/// vibrate true, vibration 50 ms.
		/// </summary>
		public bool NotifyBarcodeReadFailed
		{
			get => Memento.NotifyBarcodeReadFailed ?? false;
			set => Set(Memento.NotifyBarcodeReadFailed, value, v => Memento.NotifyBarcodeReadFailed = v);
		}

		public bool NotifyBarcodeReadSuccessful
		{
			get => Memento.NotifyBarcodeReadSuccessful ?? true;
			set => Set(Memento.NotifyBarcodeReadSuccessful, value, v => Memento.NotifyBarcodeReadSuccessful = v);
		}

		public bool BarcodeVibrate
		{
			get => Memento.VibrateUponBarcodeNotification ?? true;
			set => Set(Memento.VibrateUponBarcodeNotification, value, v => Memento.VibrateUponBarcodeNotification = v);
		}

		public int BarcodeSuccessVibrateMS
		{
			get => Memento.BarcodeSuccessVibrateMS ?? 50;
			set => Set(Memento.BarcodeSuccessVibrateMS, value, v => Memento.BarcodeSuccessVibrateMS = v);
		}

		public bool TryGetDecoderWithName(string name, out IBarcodeDecoder decoder)
		{
			// Names match case-insensitively; with several matches the first in dictionary order
			// wins.
			decoder = decoders.Values.FirstOrDefault(d => string.Equals(d.Name, name, StringComparison.OrdinalIgnoreCase));
			return decoder != null;
		}

		public bool TryGetDecoderWithNativeId(int decoderId, out IBarcodeDecoder decoder) => decoders.TryGetValue(decoderId, out decoder);

		public bool TryGetDecoder(int decoderId, out IBarcodeDecoder decoder) => decoders.TryGetValue(decoderId, out decoder);

		/// <summary>
		/// Takes the settings and the decoders of <paramref name="defaultConfig"/> (as copies).
		/// </summary>
		public void CopyFrom(IDeviceConfiguration defaultConfig)
		{
			var databaseId = Memento.DatabaseId;
			var copy = (DeviceConfigurationMemento)defaultConfig.Memento.Clone();
			copy.DatabaseId = databaseId;
			Memento = copy;
			// Each decoder is rebuilt from its memento's XML, so this configuration shares no
			// decoder objects with defaultConfig.
			SetBarcodeDecoders(defaultConfig.BarcodeDecoderDictionary.Values.Select(d => new BarcodeDecoderMemento(d.Memento.ToXElement()).CreateOwner()));
		}

		protected bool Set<T>(T currentValue, T newValue, Action<T> setter, [CallerMemberName] string propertyName = null)
		{
			// Compares against the raw memento value: setting BarcodeSuccessVibrateMS to 50 when
			// the memento holds null stores 50 and raises the event, even though the getter
			// already read 50.
			if (EqualityComparer<T>.Default.Equals(currentValue, newValue))
				return false;
			setter(newValue);
			OnPropertyChanged(propertyName);
			return true;
		}

		protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
			=> PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

		/// <summary>
		/// &lt;DeviceConfiguration&gt; holding the memento and a &lt;Decoders&gt; list of decoder mementos.
		/// </summary>
		public virtual XElement ToXElement()
			=> new XElement(RootName, Memento.ToXElement(), new XElement(DecodersName, decoders.Values.Select(d => d.ToXElement())));

		public void FromXElement(XElement element)
		{
			// Accepts the DeviceConfiguration element itself or a parent holding one; otherwise
			// the given element is used as the root.
			var root = element.Name == RootName ? element : element.Element(RootName) ?? element;
			FromXElementCore(root);
		}

		protected virtual void FromXElementCore(XElement rootElement)
		{
			var databaseId = Memento.DatabaseId;
			// DatabaseId survives the load, as in CopyFrom.
			Memento = new DeviceConfigurationMemento(rootElement) { DatabaseId = databaseId };
			var list = rootElement.Element(DecodersName);
			// Without a Decoders element the current decoders are kept.
			if (list != null)
				SetBarcodeDecoders(list.Elements(BarcodeDecoderMemento.XmlNames.Root).Select(e => new BarcodeDecoderMemento(e).CreateOwner()));
		}
	}
}

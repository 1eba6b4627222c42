using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Xml.Linq;

namespace Lanrabex.DeviceSupport.BarcodeModel
{
	/// <summary>
	/// Base of every vendor decoder: its settings live in a <see cref="BarcodeDecoderMemento"/>,
	/// which is what the database and the XML export keep.
	/// </summary>
	[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public abstract class BarcodeDecoderBase : IBarcodeDecoder, INotifyPropertyChanged
	{
		BarcodeDecoderMemento memento;

		/// <summary>
		/// The fourth argument is the vendor's SDK id (30 EMDK, 50 Honeywell ...), stored as the
		/// memento's DeviceSdkId.
		/// </summary>
		protected BarcodeDecoderBase(BarcodeDecoderMemento memento, int decoderId, string name, int priority)
		{
			DecoderId = decoderId;
			Name = name;
			DeviceSdkId = priority;
			Memento = memento ?? new BarcodeDecoderMemento();
		}

		public event PropertyChangedEventHandler PropertyChanged;

		public int DecoderId { get; }

		public string Name { get; }

		public int DeviceSdkId { get; set; }

		public bool Enabled
		{
			get => Memento.Enabled ?? true;
			set => Set(Memento.Enabled, value, v => Memento.Enabled = v);
		}

		/// <summary>
		/// Setting a memento stamps it with this decoder's type, id and SDK, so that
		/// <see cref="BarcodeDecoderMemento.CreateOwner"/> can rebuild the decoder from it.
		/// </summary>
		public BarcodeDecoderMemento Memento
		{
			get => memento;
			set
			{
				memento = value ?? new BarcodeDecoderMemento();
				memento.OriginatorTypeName = GetType().AssemblyQualifiedName;
				memento.DecoderId = DecoderId;
				memento.DeviceSdkId = DeviceSdkId;
				OnPropertyChanged(null);
			}
		}

		/// <summary>
		/// Writes the new value through <paramref name="setter"/> when it differs from the current one.
		/// </summary>
		protected bool Set<T>(T currentValue, T newValue, Action<T> setter, [CallerMemberName] string propertyName = null)
		{
			if (EqualityComparer<T>.Default.Equals(currentValue, newValue))
				return false;
			setter(newValue);
			OnPropertyChanged(propertyName);
			return true;
		}

		protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
			=> PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

		public virtual XElement ToXElement() => Memento.ToXElement();

		public virtual void FromXElement(XElement element) => Memento = new BarcodeDecoderMemento(element);

		public override string ToString() => Name;
	}
}

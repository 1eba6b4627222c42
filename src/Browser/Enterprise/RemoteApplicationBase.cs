/*
 * Base for remote application settings whose state lives in a database-storable memento rather
 * than in fields. Deleted and TileId read and write the memento, and their setters go through Set.
 * Subclasses supply XML conversion and screen rotation.
 */
using Calcium;
using Calcium.IO;
using Calcium.UIModel;
using Calcium.UserOptionsModel;
using Lanrabex.Data;
using SQLite;
using System.Xml.Linq;

namespace Lanrabex.Browser.Enterprise
{
	public abstract class RemoteApplicationBase : ObservableSlimBase, IRemoteApplication, IXmlConvertible
	{
		protected const string barcodeReaderCategory = "Barcode Reader";

		private RemoteApplicationMemento memento;

		private const string tileIdDefaultValue = null;

		protected RemoteApplicationBase(RemoteApplicationMemento memento)
		{
			// A null argument gets a fresh memento, so the memento-backed properties work right
			// after construction.
			this.Memento = memento ?? new RemoteApplicationMemento();
		}

		[OptionIgnore]
		public RemoteApplicationMemento Memento
		{
			get { return this.memento; }
			set
			{
				if (this.memento != value)
				{
					this.memento = value;

					if (this.memento != null)
					{
						// Stamps the concrete subclass's assembly-qualified name, so the stored
						// memento names the type it was taken from.
						this.memento.OriginatorTypeName = this.GetType().AssemblyQualifiedName;
					}
				}
			}
		}

		[OptionIgnore]
		public bool Deleted
		{
			get { return this.Memento.Deleted; }
			set { this.Set<bool>(this.Memento.Deleted, value, (newValue) => { this.Memento.Deleted = newValue; }); }
		}

		[OptionIgnore]
		public string TileId
		{
			get { return this.Memento.TileId ?? tileIdDefaultValue; }
			set { this.Set<string>(this.Memento.TileId, value, (newValue) => { this.Memento.TileId = newValue; }); }
		}

		public abstract void FromXElement(XElement element);
		public abstract ScreenRotationMode ScreenRotation { get; set; }
		public abstract XElement ToXElement();
	}
}

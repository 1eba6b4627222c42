namespace Lanrabex.Browser.Enterprise.SymbologyModel
{
	/// <summary>
	/// The reader settings of one barcode symbology, kept by BarcodeReaderSettings by id.
	/// </summary>
	public class BarcodeSymbology
	{
		public BarcodeSymbologyId Id { get; set; }

		public bool Enabled { get; set; }
	}
}

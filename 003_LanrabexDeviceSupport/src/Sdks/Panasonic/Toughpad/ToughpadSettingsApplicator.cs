using Com.Panasonic.Toughpad.Android.Api.Barcode;

namespace Lanrabex.DeviceSupport.Sdks.Panasonic.Toughpad
{
	internal class ToughpadSettingsApplicator
	{
		#region Public Methods

		/// <summary>
		/// Does nothing yet: no reader setting is applied and raiseExceptionOnError is never read,
		/// so callers get no error for any configuration.
		/// </summary>
		public void ConfigureReader(IBarcodeReader reader, ToughpadDeviceConfiguration configuration, bool raiseExceptionOnError)
		{
		}

		#endregion
	}
}

using System;
using Calcium;
using Calcium.Logging;
using Com.Panasonic.Toughpad.Android.Api.Barcode;

namespace Lanrabex.DeviceSupport.Sdks.Panasonic.Toughpad
{
	internal class ToughpadSettingsApplicator
	{
		#region Public Methods

		/// <summary>
		/// Enables or disables the reader and its hardware trigger as the configuration says. With no
		/// reader yet, nothing is applied: the service reads the configuration once the API connects. A failure is
		/// logged, and thrown on only when raiseExceptionOnError is true. The configuration carries no
		/// decoders (the reader keeps its own).
		/// </summary>
		public void ConfigureReader(IBarcodeReader reader, ToughpadDeviceConfiguration configuration, bool raiseExceptionOnError)
		{
			if (reader == null)
				return;

			try
			{
				if (configuration.ReaderEnabled != reader.IsEnabled)
				{
					if (configuration.ReaderEnabled)
						reader.Enable(1000 * 10);
					else
						reader.Disable();
				}

				if (reader.IsHardwareTriggerAvailable)
					reader.HardwareTriggerEnabled = configuration.HardwareTriggerEnabled;
			}
			catch (Exception e)
			{
				Dependency.Resolve<ILog>().Error("Unable to configure the Toughpad reader.", e);
				if (raiseExceptionOnError)
					throw;
			}
		}

		#endregion
	}
}

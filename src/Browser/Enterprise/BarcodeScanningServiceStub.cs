/*
 * A barcode scanning service that never talks to a device. It reports no scanner support, returns
 * empty decoder lists and only records state. Start and Resume set Listening to true and the state
 * to Started, while Pause sets both back. BeginScan and EndScan toggle Scanning and set call flags
 * that stay true until a caller clears them through their public setters. Configuration and the
 * decoder are kept exactly as they are passed in.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Lanrabex;
using Lanrabex.Browser;
using Lanrabex.Browser.Settings;
using Lanrabex.Browser.Services;
using Calcium;
using Lanrabex.Browser.Enterprise;
using Lanrabex.DeviceSupport;
using Calcium.Logging;
using Lanrabex.DeviceSupport.BarcodeModel;

namespace Lanrabex.Browser.Enterprise
{

	internal class BarcodeScanningServiceStub : IBarcodeScanningService
	{
		/// <summary>
		/// GetSymbologyNames hands out this same dictionary instance, so a caller that changes it
		/// changes what every later call sees.
		/// </summary>
		readonly Dictionary<BarcodeSymbologyId, string> knownSymbologies = KnownSymbologies.GetKnownSymbologies();
		private IDeviceConfiguration configuration;

		#region "Static Methods"

		private static bool? librariesExist = null;

		/// <summary>
		/// Caches its answer in librariesExist, so only the first call runs the try block. Because
		/// that block always yields false, every call returns false.
		/// </summary>
		internal static bool DoBarcodeReaderLibrariesExist()
		{
			if (librariesExist != null)
			{
				return librariesExist.Value;
			}

			try
			{
				librariesExist = false;
				return false;
			}
			catch (Exception)
			{
				librariesExist = false;
				return false;
			}
		}

		#endregion

		public IDictionary<BarcodeSymbologyId, string> GetSymbologyNames()
		{
			return this.knownSymbologies;
		}

		public bool ScannerSupported => false;

		public bool Listening { get; private set; }

		public void Start()
		{
			this.Listening = true;
			this.scannerState = ScannerState.Started;
		}

		public void Pause()
		{
			this.Listening = false;
			this.scannerState = ScannerState.Stopped;
		}

		public void Resume()
		{
			this.Listening = true;
			this.scannerState = ScannerState.Started;
		}

		public IDeviceConfiguration Configuration
		{
			get { return configuration; }
		}

		/// <summary>
		/// Stores the reference that the Configuration getter returns later. The flag argument is
		/// not read here.
		/// </summary>
		public void SetConfiguration(IDeviceConfiguration value, bool raiseExceptionOnError)
		{
			this.configuration = value;
		}

		public IEnumerable<IBarcodeDecoder> GetDefaultDecoders()
		{
			return new List<IBarcodeDecoder>();
		}

		public Task<IEnumerable<IBarcodeDecoder>> GetDecodersAsync()
		{
			return Task.FromResult<IEnumerable<IBarcodeDecoder>>(new List<IBarcodeDecoder>());
		}

		ScannerState scannerState = ScannerState.Stopped;

		public ScannerState ScannerState => scannerState;

		public string ModelName { get; set; }

		public string FirmwareVersion { get; set; }

		public string ApiVersion { get; }

		/// <summary>
		/// Scan calls and reset calls only set these flags and never clear them. Callers reset them
		/// through the setters.
		/// </summary>
		public bool BeginScanCalled { get; set; } = false;

		public void BeginScan()
		{
			this.BeginScanCalled = true;
			this.Scanning = true;
		}

		public bool EndScanCalled { get; set; } = false;

		public void EndScan()
		{
			this.EndScanCalled = true;
			this.Scanning = false;
		}

		public bool Scanning { get; protected set; }

		public bool ResetConfigurationCalled { get; set; } = false;

		public Task<bool> ResetConfigurationAsync()
		{
			this.ResetConfigurationCalled = true;
			return Task.FromResult(true);
		}

		private IBarcodeDecoder DecoderThatWasSet { get; set; } = null;

		public bool OverrideVendorConfiguration { get; set; }

		public void SetDecoder(IBarcodeDecoder decoder)
		{
			this.DecoderThatWasSet = decoder;
		}
	}
}

/*
 * Gives script callers control of the barcode scanner. Every access to the scanning service
 * resolves it anew from the dependency container. Getters check that the service has a
 * configuration, then return it, or one decoder from it, as JSON text. Setters parse incoming JSON
 * into a case-insensitive property map and write it onto the existing configuration or decoder
 * object, then hand that same object back to the service. Scan and activation calls pass straight
 * through to the service.
 */
using Calcium;
using Calcium.UI.Data;
using Lanrabex.DeviceSupport.BarcodeModel;
using Lanrabex.DeviceSupport.BarcodeModel.BarcodeServices;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Text;
using System.Threading.Tasks;

namespace Lanrabex.Browser.Enterprise
{
    class BarcodeUtility
    {
        /// <summary>
        /// Resolved on every access rather than cached. Methods that need the service more than
        /// once copy it into a local first, so they work with a single instance.
        /// </summary>
        private IBarcodeScanningService ScanningService
        {
            get
            {
                return Dependency.Resolve<IBarcodeScanningService>();
            }
        }

        public string GetDecoderWithName(string decoderName)
        {
            var config = this.ScanningService.Configuration;
            if (config == null)
            {
                throw new ScriptCallException("Current configuration is null.");
            }

            // A lookup that succeeds but yields a null decoder is treated the same as a missing
            // name.
            if (!config.TryGetDecoderWithName(decoderName, out var decoder) || decoder == null)
            {
                throw new KeyNotFoundException($"Decoder with name '{decoderName}' was not found.");
            }

            var json = new OptionedJsonSerializer();
            return json.Serialize(decoder);
        }

        public string GetDecoderWithNativeId(int id)
        {
            var config = this.ScanningService.Configuration;
            if (config == null)
            {
                throw new Exception("Current configuration is null.");
            }

            if (!config.TryGetDecoderWithNativeId(id, out var decoder) || decoder == null)
            {
                throw new KeyNotFoundException($"Decoder with native ID '{id}' was not found.");
            }

            var json = new OptionedJsonSerializer();
            return json.Serialize(decoder);
        }

        /// <summary>
        /// The argument is turned into text with ToString, so a JSON string or any object whose
        /// ToString yields JSON is accepted.
        /// </summary>
        public void SetDecoder(object decoderJson)
        {
            var scanning = ScanningService;
            var config = scanning.Configuration;
            if (config == null)
            {
                throw new Exception("Current configuration is null. Is this a supported device?");
            }

            var dynDecoder = Newtonsoft.Json.JsonConvert.DeserializeObject<ExpandoObject>(decoderJson.ToString());
            var jsonDecoder = dynDecoder as IDictionary<string, object>;
            // The "decoderId" key is matched case-sensitively here, and the indexer throws if it
            // is absent. A Json.NET integer such as {"decoderId": 5} arrives as a long and
            // converts to 5.
            var decoderId = Convert.ToInt32(jsonDecoder["decoderId"]);

            // The ID from the JSON is looked up as a native decoder ID, the same lookup
            // GetDecoderWithNativeId uses.
            if (!config.TryGetDecoderWithNativeId(decoderId, out var decoder) || decoder == null)
            {
                throw new Exception($"Decoder with ID '{decoderId}' was not found.");
            }
            // The case-insensitive copy lets "Enabled" and "enabled" match the same option. JSON
            // keys that differ only by case make this constructor throw a duplicate-key
            // ArgumentException.
            var insensitiveDecoder = new Dictionary<string, object>(jsonDecoder, StringComparer.OrdinalIgnoreCase);
            var optionSetter = new OptionPropertySetter();
            // The map still holds decoderId, and it is applied along with the other options onto
            // the decoder taken from the live configuration.
            optionSetter.SetOptionProperties(decoder, insensitiveDecoder);

            scanning.SetDecoder(decoder);
        }

        public string GetScannerConfiguration()
        {
            var config = this.ScanningService.Configuration;
            if (config == null)
            {
                throw new Exception("Current configuration is null.");
            }

            var json = new OptionedJsonSerializer();
            return json.Serialize(config);
        }

        public void SetScannerConfiguration(object json)
        {
            var scannerService = ScanningService;
            var config = scannerService.Configuration;
            if (config == null)
            {
                throw new ScriptCallException("Current configuration is null. Is this a supported device?");
            }

            var deserialized = Newtonsoft.Json.JsonConvert.DeserializeObject<ExpandoObject>(json.ToString());
            var newProperties = deserialized as IDictionary<string, object>;
            var newPropertiesInsensitive = new Dictionary<string, object>(newProperties, StringComparer.OrdinalIgnoreCase);
            var optionSetter = new OptionPropertySetter();
            optionSetter.SetOptionProperties(config, newPropertiesInsensitive);

            // The whole configuration, now changed in place, is sent back, and the named argument
            // asks for errors to be raised to the caller.
            scannerService.SetConfiguration(config, raiseExceptionOnError: true);
        }

        public bool IsScannerActive()
        {
            // Four states count as active; any other ScannerState returns false.
            return ScanningService.ScannerState is ScannerState.Started or ScannerState.ReaderOpen or ScannerState.Running or ScannerState.Enabled;
        }

        public void SetScannerActive(bool active)
        {
            if (active)
            {
                ScanningService.Start();
            }
            else
            {
                // Deactivating pauses the scanner rather than stopping it.
                ScanningService.Pause();
            }
        }

        public string GetReaderModel()
        {
            return ScanningService.ModelName;
        }

        public string GetFirmwareVersion()
        {
            return ScanningService.FirmwareVersion;
        }

        public string GetApiVersion()
        {
            return ScanningService.ApiVersion;
        }

        public string GetApiVersionWithPatch()
        {
            // Only a service implementing ICipherLabScanningService reports this value; for any
            // other service the result is null.
            return (ScanningService as ICipherLabScanningService)?.ApiVersionWithPatch;
        }

        public void BeginScan()
        {
            ScanningService.BeginScan();
        }

        public void EndScan()
        {
            ScanningService.EndScan();
        }

        public void ToggleScan()
        {
            // Scanning is read once to pick the direction, and the call goes through EndScan or
            // BeginScan.
            if (ScanningService.Scanning)
            {
                EndScan();
            }
            else
            {
                BeginScan();
            }
        }

        public Task<IEnumerable<IBarcodeDecoder>> GetDecodersAsync()
        {
            // The null-configuration check runs inside the task, so its exception reaches the
            // caller when the task is awaited, not when this method returns.
            return Task.Run(() =>
            {
                var scanning = ScanningService;
                if (scanning.Configuration == null)
                {
                    throw new ScriptCallException("Current configuration is null. Is this a supported device?");
                }
                return scanning.Configuration.BarcodeDecoderDictionary.Values;
            });
        }

        public async Task<object> ResetConfigurationAsync()
        {
            // The device configuration settings reset is awaited before the service reset starts,
            // and the result is whatever the service reset returns.
            await AppSettings.Instance.DeviceConfigurationSettings.ResetDeviceConfigurationAsync();
            return await ScanningService.ResetConfigurationAsync();
        }
    }
}

/*
 * Maps scanner script calls onto either the extension's barcodeUtility or a ScanningScriptHandlers
 * for the RemoteApplication scan settings. Each call builds a fresh PromiseFulfiller and a fresh
 * handler object. Most methods answer synchronously in the returned ScriptCallResult. getDecoders
 * and resetConfiguration instead return an empty result and hand Parameter01 and their async work
 * to the fulfiller, which is wrapped around the browser proxy's InvokeScriptAsync.
 */
using Lanrabex.Browser.BrowserModel;
using Lanrabex.Browser.BrowserModel.Scripting;
using Lanrabex.DeviceSupport.BarcodeModel;
using System.Threading.Tasks;
using Convert = System.Convert;

namespace Lanrabex.Browser.Enterprise.ScriptProcessors
{
	class ScanningScriptProcessor : IScriptCallProcessor
	{
		public ScriptCallResult ProcessCall(string methodName, ScriptGetResultParameter message, EnterpriseExtension extension)
		{
			var promiseFulfiller = new PromiseFulfiller(extension.BrowserViewModel.browserProxy.InvokeScriptAsync);
			var barcodeUtility = extension.barcodeUtility;
			var handlers = new ScanningScriptHandlers(extension);

			switch (methodName)
			{
				case "getDecoderWithName":
					// Parameter01?.ToString() passes null when the script supplied no name, rather
					// than throwing.
					var decoder = barcodeUtility.GetDecoderWithName(message.Parameter01?.ToString());
					return new ScriptCallStringResult(decoder, true);
				case "getDecoderWithNativeId":
					// Convert.ToInt32 turns a null Parameter01 into 0 and throws on non-numeric
					// text.
					var otherDecoder = barcodeUtility.GetDecoderWithNativeId(Convert.ToInt32(message.Parameter01));
					return new ScriptCallStringResult(otherDecoder, true);
				case "getDecoders":
					// Parameter01 goes to the fulfiller alongside the async decoder query, and
					// SerializeOptionObject turns that query's result into JSON text for the
					// fulfiller.
					promiseFulfiller.Fulfill(message.Parameter01, () => barcodeUtility.GetDecodersAsync(), SerializeOptionObject);
					return new ScriptCallResult();
				case "setDecoder":
					barcodeUtility.SetDecoder(message.Parameter01);
					return new ScriptCallResult();
				case "getConfiguration":
					return new ScriptCallStringResult(barcodeUtility.GetScannerConfiguration(), true);
				case "setConfiguration":
					barcodeUtility.SetScannerConfiguration(message.Parameter01);
					return new ScriptCallResult();
				case "resetConfiguration":
					// Same deferred pattern as getDecoders, but with no custom serializer.
					promiseFulfiller.Fulfill<object>(message.Parameter01,
						() => barcodeUtility.ResetConfigurationAsync());
					return new ScriptCallResult();
				case "isScannerActive":
					return new ScriptCallResult(barcodeUtility.IsScannerActive(), true);
				case "setScannerActive":
					barcodeUtility.SetScannerActive(Convert.ToBoolean(message.Parameter01));
					return new ScriptCallResult();
				case "getReaderModel":
					return new ScriptCallStringResult(barcodeUtility.GetReaderModel(), false);
				case "getFirmwareVersion":
					return new ScriptCallStringResult(barcodeUtility.GetFirmwareVersion(), false);
				case "getApiVersion":
					return new ScriptCallStringResult(barcodeUtility.GetApiVersion(), false);
				case "getApiVersionWithPatch":
					return new ScriptCallStringResult(barcodeUtility.GetApiVersionWithPatch(), false);
				case "beginScan":
					barcodeUtility.BeginScan();
					return new ScriptCallResult();
				case "endScan":
					barcodeUtility.EndScan();
					return new ScriptCallResult();
				case "setPopulationMethod":
					// The cast accepts any integer, so a value with no named member is stored
					// unchanged, and a null parameter becomes member 0.
					handlers.SetPopulationMethod((PopulationMethod)Convert.ToInt32(message.Parameter01));
					return new ScriptCallResult();
				case "getPopulationMethod":
					return new ScriptCallResult(handlers.GetPopulationMethod(), true);
				case "getPreScanKeys":
					return new ScriptCallResult(handlers.GetPreScanKeys(), true);
				case "setPreScanKeys":
					// Setter values pass through ?.ToString(), so a missing parameter stores null
					// and a number is stored as its text.
					handlers.SetPreScanKeys(message.Parameter01?.ToString());
					return new ScriptCallResult();
				case "getPostScanKeys":
					return new ScriptCallResult(handlers.GetPostScanKeys(), true);
				case "setPostScanKeys":
					handlers.SetPostScanKeys(message.Parameter01?.ToString());
					return new ScriptCallResult();
				case "setScanInsertMode":
					// Converted the same way as setPopulationMethod.
					handlers.SetScanInsertMode((ScanInsertMode)Convert.ToInt32(message.Parameter01));
					return new ScriptCallResult();
				case "getScanInsertMode":
					return new ScriptCallResult(handlers.GetScanInsertMode(), true);
				case "getScannedTextPrefix":
					return new ScriptCallResult(handlers.GetScannedTextPrefix(), true);
				case "setScannedTextPrefix":
					handlers.SetScannedTextPrefix(message.Parameter01?.ToString());
					return new ScriptCallResult();
				case "getScannedTextPostfix":
					return new ScriptCallResult(handlers.GetScannedTextPostfix(), true);
				case "setScannedTextPostfix":
					handlers.SetScannedTextPostfix(message.Parameter01?.ToString());
					return new ScriptCallResult();
				default:
					return new ScriptCallResult(null, false);
			}
		}

		public Task HandleBrowserLoadedAsync()
		{
			return Task.CompletedTask;
		}

		/// <summary>
		/// Creates a new OptionedJsonSerializer on every call; within this class, only getDecoders
		/// uses it to format its result.
		/// </summary>
		private string SerializeOptionObject(object optionObject)
		{
			var jsonSerializer = new OptionedJsonSerializer();
			return jsonSerializer.Serialize(optionObject);
		}
	}
}

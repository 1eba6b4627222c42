/*
 * Routes networking calls from page script, chosen by methodName, to a NetworkingScriptHandlers
 * built around the passed extension. Synchronous queries return their value inside the
 * ScriptCallResult. The wireless-network scan instead passes Parameter01 and its work to a
 * PromiseFulfiller wrapped around the browser proxy's InvokeScriptAsync, and the call itself
 * returns an empty result.
 */
using Calcium;
using Lanrabex.Browser.BrowserModel;
using Lanrabex.Browser.BrowserModel.Scripting;
using System;

namespace Lanrabex.Browser.Enterprise.ScriptProcessors
{
	class NetworkingScriptProcessor : IScriptCallProcessor
	{
		private readonly EnterpriseExtension extension;

		public NetworkingScriptProcessor(EnterpriseExtension extension)
		{
			this.extension = extension.IsNotNull(nameof(extension));
		}

		public ScriptCallResult ProcessCall(string methodName, ScriptGetResultParameter message, EnterpriseExtension extension)
		{
			var handlers = new NetworkingScriptHandlers(extension);
			var promiseFulfiller = new PromiseFulfiller(extension.BrowserViewModel.browserProxy.InvokeScriptAsync);

			switch (methodName)
			{
				case "getNetworkInfo":
					return new ScriptCallResult(handlers.GetNetworkInfo(), true);
				case "isWifiEnabled":
					return new ScriptCallResult(handlers.IsWifiEnabled(), true);
				case "setWifiEnabled":
					// Convert.ToBoolean yields false for a null Parameter01 and parses text such
					// as "true"; other text throws FormatException.
					handlers.SetWifiEnabled(Convert.ToBoolean(message.Parameter01));
					return new ScriptCallResult();
				case "getWirelessNetworksAsync":
					promiseFulfiller.Fulfill(message.Parameter01, handlers.GetWirelessNetworksAsync);
					return new ScriptCallResult();
				default:
					return new ScriptCallResult(null, false);
			}
		}

		public System.Threading.Tasks.Task HandleBrowserLoadedAsync()
		{
			return System.Threading.Tasks.Task.CompletedTask;
		}
	}
}

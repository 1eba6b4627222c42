/*
 * Routes app-level script calls by method name to a fresh AppScriptHandlers built on the extension
 * passed with the call. getVersion and isLicensed return values marked handled, the action calls
 * return an empty result, and unknown names return an unhandled result.
 */
using System;
using System.Threading.Tasks;
using Calcium;
using Calcium.ApplicationModel;

using Lanrabex.Browser.Services;
using Lanrabex.Browser.BrowserModel;

namespace Lanrabex.Browser.Enterprise.ScriptProcessors
{
	using Lanrabex.Browser.BrowserModel.Scripting;

	internal class AppScriptProcessor : IScriptCallProcessor
	{
		private readonly EnterpriseExtension extension;
		public AppScriptProcessor(EnterpriseExtension extension)
		{
			this.extension = AssertArg.IsNotNull(extension, nameof(extension));
		}

		public ScriptCallResult ProcessCall(string methodName, ScriptGetResultParameter message, EnterpriseExtension extension)
		{
			var scriptHandlers = new AppScriptHandlers(extension);
			switch (methodName)
			{
				case "getVersion":
					return new ScriptCallResult(scriptHandlers.GetVersion(), handled: true);

				case "isLicensed":
					return new ScriptCallResult(scriptHandlers.IsLicensed(), handled: true);

				case "minimize":
					scriptHandlers.Minimize();
					return new ScriptCallResult();

				case "exit":
					// A missing first parameter counts as true, so a bare exit call shows the
					// notification.
					scriptHandlers.Exit(Convert.ToBoolean(message.Parameter01 ?? true));
					return new ScriptCallResult();

				case "exitAndLaunchApp":
					// Parameter01 must be present here, since ToString is called on it; the
					// optional second parameter again defaults to true.
					scriptHandlers.ExitAndLaunchApp(message.Parameter01.ToString(), Convert.ToBoolean(message.Parameter02 ?? true));
					return new ScriptCallResult();

				case "launchApp":
					scriptHandlers.LaunchApp(message.Parameter01.ToString());
					return new ScriptCallResult();

				default:
					return new ScriptCallResult(null, false);
			}
		}

		public Task HandleBrowserLoadedAsync()
		{
			return Task.CompletedTask;
		}
	}
}

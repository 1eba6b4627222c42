/*
 * Dispatches UI script calls by name to a UIScriptHandlers built for the passed extension. It
 * converts loosely typed parameters into the types the handlers expect and returns query results
 * synchronously in a ScriptCallResult. Unknown names yield ScriptCallResult(null, false).
 */
using Calcium;
using Lanrabex.Browser.BrowserModel;
using Lanrabex.Browser.BrowserModel.Scripting;
using System;

namespace Lanrabex.Browser.Enterprise.ScriptProcessors
{
	class UIScriptProcessor : IScriptCallProcessor
	{
		private readonly EnterpriseExtension extension;

		public UIScriptProcessor(EnterpriseExtension extension)
		{
			this.extension = extension.IsNotNull(nameof(extension));
		}

		public ScriptCallResult ProcessCall(string methodName, ScriptGetResultParameter message, EnterpriseExtension extension)
		{
			var handlers = new UIScriptHandlers(extension);
			var promiseFulfiller = new PromiseFulfiller(extension.BrowserViewModel.browserProxy.InvokeScriptAsync);

			switch (methodName)
			{
				case "getUILanguage":
					return new ScriptCallResult(handlers.GetUILanguage(), true);
				case "isFullScreen":
					return new ScriptCallResult(handlers.IsFullScreen(), true);
				case "setFullScreen":
					handlers.SetFullScreen(Convert.ToBoolean(message.Parameter01));
					return new ScriptCallResult();
				case "setLaunchpadOpen":
					handlers.SetLaunchpadOpen(Convert.ToBoolean(message.Parameter01));
					return new ScriptCallResult();
				case "isLaunchpadOpen":
					return new ScriptCallResult(handlers.IsLaunchpadOpen(), true);
				case "getOrientationLock":
					// The enum is cast to int, so the result carries the member's number rather
					// than an enum value.
					return new ScriptCallResult((int)handlers.GetOrientationLock(), true);
				case "setOrientationLock":
					// A null parameter is passed on as null, which clears the script lock. Any
					// number is cast to ScriptRequestedOrientation, and numbers the handler's
					// switch does not match, such as System's, clear the lock too.
					handlers.SetOrientationLock(message.Parameter01 == null ? (ScriptRequestedOrientation?)null : (ScriptRequestedOrientation)Convert.ToInt32(message.Parameter01));
					return new ScriptCallResult();
				case "closeKeyboard":
					handlers.CloseKeyboard();
					return new ScriptCallResult();
				case "openKeyboard":
					handlers.OpenKeyboard();
					return new ScriptCallResult();
				case "isKeyboardOpen":
					return new ScriptCallResult(handlers.IsKeyboardOpen(), true);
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

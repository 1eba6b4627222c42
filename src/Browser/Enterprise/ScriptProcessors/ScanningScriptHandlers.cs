/*
 * Reads and writes scan settings held on the extension's RemoteApplication: population method,
 * pre- and post-scan keys, insert mode, and the prefix and postfix for scanned text. Each getter
 * and setter touches exactly one property. Getters written with null-conditional access return
 * null, or the enum's zero value, when there is no RemoteApplication.
 */
using Calcium;
using Calcium.Services;

namespace Lanrabex.Browser.Enterprise.ScriptProcessors
{
	class ScanningScriptHandlers
	{
		private readonly EnterpriseExtension extension;
		private BrowserModel.BrowserViewModel VM => extension.BrowserViewModel;
		private readonly IMessenger messenger = Dependency.Resolve<IMessenger>();

		public ScanningScriptHandlers(EnterpriseExtension extension)
		{
			this.extension = extension.IsNotNull(nameof(extension));
		}

		public void SetPopulationMethod(PopulationMethod populationMethod)
		{
			// A null RemoteApplication makes this call do nothing, while the other setters
			// dereference it directly and require it to be present.
			if (extension?.RemoteApplication != null)

				extension.RemoteApplication.PopulationMethod = populationMethod;
		}

		public PopulationMethod GetPopulationMethod()
		{
			return extension.RemoteApplication.PopulationMethod;
		}

		public string GetPreScanKeys()
		{
			return extension?.RemoteApplication?.PreScanKeys;
		}

		public void SetPreScanKeys(string keys)
		{
			extension.RemoteApplication.PreScanKeys = keys;
		}

		public string GetPostScanKeys()
		{
			return extension?.RemoteApplication?.PostScanKeys;
		}

		public void SetPostScanKeys(string keys)
		{
			extension.RemoteApplication.PostScanKeys = keys;
		}

		public void SetScanInsertMode(ScanInsertMode mode)
		{
			extension.RemoteApplication.ScanInsertMode = mode;
		}

		public ScanInsertMode GetScanInsertMode()
		{
			// When the extension or its RemoteApplication is null, this returns the enum's zero
			// value instead of failing.
			return extension?.RemoteApplication?.ScanInsertMode ?? default;
		}

		public string GetScannedTextPrefix()
		{
			return extension?.RemoteApplication?.ScannedTextPrefix;
		}

		public void SetScannedTextPrefix(string keys)
		{
			extension.RemoteApplication.ScannedTextPrefix = keys;
		}

		public string GetScannedTextPostfix()
		{
			return extension?.RemoteApplication?.ScannedTextPostfix;
		}

		public void SetScannedTextPostfix(string keys)
		{
			extension.RemoteApplication.ScannedTextPostfix = keys;
		}
	}
}

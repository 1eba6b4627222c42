/*
 * A disposable download dialog view bound by passing a data context to Bind.
 */
using System;

namespace Lanrabex.Browser.Views {
	public interface IDownloadDialogView : IDisposable {
		void Bind(object dataContext);
	}
}

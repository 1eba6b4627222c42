/*
 * Shows either an SDK chooser for a data-context type or a list built from an item template id.
 */
using System;

namespace Lanrabex.DeviceSupport.UI
{
	public interface IKnownViewLauncher
	{
		void ShowSdkChooser(Type dataContextType);

		void ShowList(object dataContext, string itemTemplateId);
	}
}

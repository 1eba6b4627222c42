/*
 * Shows a view full screen under a FullScreenController and dismisses views;
 * DismissTopViewIfNonModal and TryDismiss return a bool.
 */
using Android.Views;

namespace Lanrabex.Browser.Services {
    using System.Reflection;

    [Obfuscation(Exclude = true, Feature = "renaming")]
	interface IViewService {

		object ShowFullScreen(
			object view, 
			FullScreenController controller);

		bool DismissTopViewIfNonModal();
		void Dismiss(object view);
		bool TryDismiss(object view);
	}
}

/*
 * A media player UI. SetElements supplies the VU meter, controller view and root View; ShowPlayer,
 * with or without a proxy, shows the player, HidePlayer hides it, and PlayerVisible reports its
 * visibility.
 */
using Android.Views;
using Android.Widget;
using Java.Lang;
using Lanrabex.Browser.Views;
using Lanrabex.UI.Controls;

namespace Lanrabex.Browser.Services
{
	interface IMediaControllerService {
		void ShowPlayer(IMediaPlayerProxy mediaPlayerProxy);
		void SetElements(IVUMeter vuMeter, IMediaControllerView mediaControllerView, View mediaControllerRoot);
	    void ShowPlayer();
        bool PlayerVisible { get; }
		void HidePlayer();
	}
}

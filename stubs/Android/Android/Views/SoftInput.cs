// Stand-in for android.view.WindowManager.LayoutParams soft-input flags (Android.Views.SoftInput), needed by ActivityAttribute.
using System;

namespace Android.Views
{
	[Flags]
	public enum SoftInput
	{
		StateUnspecified = 0, StateUnchanged = 1, StateHidden = 2, StateAlwaysHidden = 3, StateVisible = 4, StateAlwaysVisible = 5, MaskState = 15,
		AdjustUnspecified = 0, AdjustResize = 16, AdjustPan = 32, AdjustNothing = 48, MaskAdjust = 240, IsForwardNavigation = 256,
	}
}

// Registers the view-side and device system services (window, layout inflater, input method, audio, device policy, print) with the Context stand-in's GetSystemService.
using System.Runtime.CompilerServices;
using Android.Content;

namespace Android.Views
{
	static class ViewServices
	{
		[ModuleInitializer]
		internal static void Register()
		{
			Context.SystemServices[Context.WindowService] = c => WindowManagerStandIn.Instance;
			Context.SystemServices[Context.LayoutInflaterService] = c => LayoutInflater.From(c);
			Context.SystemServices[Context.InputMethodService] = c => InputMethods.InputMethodManager.Instance;
			Context.SystemServices[Context.AudioService] = c => Android.Media.AudioManager.Instance;
			Context.SystemServices[Context.DevicePolicyService] = c => Android.App.Admin.DevicePolicyManager.Instance;
			Context.SystemServices[Context.PrintService] = c => Android.Print.PrintManager.Instance;
		}
	}
}

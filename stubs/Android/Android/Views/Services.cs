// Registers the view-side system services (window, layout inflater, input method) with the Context stand-in's GetSystemService.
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
		}
	}
}

/*
 * Adds a write-only async function that supplies the icon colour and a call that refreshes the
 * colour from it.
 */
using System;
using System.Threading.Tasks;
using Calcium;
using Calcium.UIModel.Input;

namespace Lanrabex.UI.Xaml
{
    public interface IStyleableInternalCommand : IStyleableCommand
	{
		Func<object, Task<string>> IconColorFunc { set; }
		Task RefreshIconColorAsync(object arg = null);
	}
}

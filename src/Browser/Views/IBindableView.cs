/*
 * A disposable view with a settable DataContext object for binding.
 */
using System;

namespace Lanrabex.Browser.Views
{
	public interface IBindableView : IDisposable
	{
		object DataContext { get; set; }
	}
}

/*
 * Extends IUICommand with read-only styling: an icon colour string, a shortcut string and an
 * integer icon style.
 */
using System.Windows;
using Calcium.UIModel.Input;
using System.Reflection;

namespace Lanrabex.UI.Xaml
{
    [Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public interface IStyleableCommand : IUICommand
	{
		string IconColor { get; }
		string Shortcut { get; }
		int IconStyle { get; }
	}
}

/*
 * Keyboard visibility. Closed is zero, so it is the default value.
 */
using System.Reflection;

namespace Lanrabex.Services
{
    [Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public enum KeyboardState
	{
		Closed = 0x00,
		Open = 0x01
	}
}

/*
 * Key states, where Down is zero, so default(KeyState) yields Down.
 */
namespace Lanrabex.Browser.Enterprise.KeyModel {
	public enum KeyState {
		Down = 0x00000000,
		Up = 0x00000001
	}
}

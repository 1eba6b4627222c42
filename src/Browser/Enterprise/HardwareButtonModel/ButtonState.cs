/*
 * Two states of a hardware button, with Down at zero and therefore the default, and Up at one.
 */
namespace Lanrabex.Browser.Enterprise.HardwareButtonModel {
	public enum ButtonState {
        Down = 0x00000000,
        Up = 0x00000001
	}
}

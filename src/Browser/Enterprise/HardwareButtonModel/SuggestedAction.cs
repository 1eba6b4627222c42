/*
 * Actions a hardware button press may map to, numbered from 0 to 5, so OpenMenu is the default
 * value.
 */
namespace Lanrabex.Browser.Enterprise.HardwareButtonModel {
    public enum SuggestedAction {
		OpenMenu = 0x00000000,
		NavigateBack = 0x00000001,
		OpenHome = 0x00000002,
		ToggleBarcodeScan = 0x00000003,
        BeginBarcodeScan = 0x00000004,
        EndBarcodeScan = 0x00000005
	}
}

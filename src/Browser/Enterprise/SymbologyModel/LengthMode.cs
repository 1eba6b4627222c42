/*
 * Length modes whose non-zero values are single bits 1, 2 and 4, with None at zero.
 */
using System;
using System.Reflection;

namespace Lanrabex.Browser.Enterprise.SymbologyModel {
    [Obfuscation(ApplyToMembers = true, Exclude = true, Feature = "renaming")]
    public enum LengthMode {
		None = 0x0,
		OneFixed = 0x1,
		TwoFixed = 0x2,
		Range = 0x4
	}
}

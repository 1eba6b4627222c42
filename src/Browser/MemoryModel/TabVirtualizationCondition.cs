/*
 * Whether open tabs may be virtualized. Never keeps all tabs in memory and is the zero default,
 * while LowMemory virtualizes only when the device is low on memory.
 */
using System;
using System.ComponentModel;
using System.Reflection;

namespace Lanrabex.Browser.MemoryModel
{
	[Serializable]
	[Obfuscation(ApplyToMembers=true, Feature="renaming", Exclude=true)]
	public enum TabVirtualizationCondition {
		[Description("Keep all open tabs in memory")]
		Never,
		[Description("Only virtualize tabs when the device is low on memory")]
		LowMemory
	}
}

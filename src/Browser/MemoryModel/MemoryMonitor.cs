/*
 * Checks whether the app has enough memory by reading the device's available-memory figure through
 * an IMemoryUsage that is resolved once and shared by all instances. If the first check fails, it
 * forces a garbage collection and checks once more. The device's memory limit is read on first
 * request and cached.
 */
using System;
using Calcium;
using Calcium.Device;

namespace Lanrabex.Browser.MemoryModel
{
	internal class MemoryMonitor
	{
		static IMemoryUsage HostDevice
		{
			get
			{
				if (hostDevice_UseProperty == null)
				{
					hostDevice_UseProperty = Dependency.Resolve<IMemoryUsage, Calcium.Device.MemoryUsage>();
				}

				return hostDevice_UseProperty;
			}
		}

		public Boolean HasEnoughMemoryForOperation(Int32 memoryRequiredMB)
		{
			// The required amount must be positive.
			AssertArg.IsGreaterThan(0, memoryRequiredMB, "memoryRequiredMB");

			var hasEnoughMemory = HasEnoughMemoryForOperationCore(memoryRequiredMB);
			if (!hasEnoughMemory)
			{
				// Collecting may free enough for the second check to pass; it runs only after a
				// failure because a full collection is expensive.
				GC.Collect();

				hasEnoughMemory = HasEnoughMemoryForOperationCore(memoryRequiredMB);
			}

			return hasEnoughMemory;
		}

		Boolean HasEnoughMemoryForOperationCore(Int32 memoryRequiredMB)
		{
			var availableMemoryMB = GetAvailableMemoryMB();

			return (memoryRequiredMB <= availableMemoryMB);
		}

		static internal Int32 GetAvailableMemoryMB()
		{
			return (Int32)HostDevice.ApplicationAvailableMemoryMB;
		}

		static internal Int32 UsageLimitMB
		{
			get
			{
				if (usageLimitMB == null)
				{
					usageLimitMB = (Int32)(HostDevice.ApplicationMemoryLimitMB);
				}

				return usageLimitMB.Value;
			}
		}

		static IMemoryUsage hostDevice_UseProperty;
		static Int32? usageLimitMB;
	}
}

// Stands in for the Calcium device services: power state and its events, vibration, clipboard and memory use.
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using Calcium.Services;

namespace Calcium.Device
{
	/// <summary>The values the page script API documents (airlock.device.PowerSource).</summary>
	public enum DevicePowerSource { Battery = 0, External = 1 }

	/// <summary>The values the page script API documents (airlock.device.BatteryState).</summary>
	public enum BatteryState { Unknown = 0, Charging = 1, Discharging = 2, Full = 4, NotCharging = 8 }

	public class PowerSourceChangeEvent
	{
		public PowerSourceChangeEvent(object sender, DevicePowerSource powerSource)
		{
			Sender = sender;
			PowerSource = powerSource;
		}

		public object Sender { get; }
		public DevicePowerSource PowerSource { get; }
	}

	public class RemainingBatteryChargeEvent
	{
		public RemainingBatteryChargeEvent(object sender, int remainingBatteryChargePercent)
		{
			Sender = sender;
			RemainingBatteryChargePercent = remainingBatteryChargePercent;
		}

		public object Sender { get; }
		public int RemainingBatteryChargePercent { get; }
	}

	/// <summary>Vibrates the device; with no vibrator here, the time each pattern takes still passes.</summary>
	public class VibrateController : IVibrateController
	{
		public TimeSpan LastDuration { get; private set; }

		public void Start(TimeSpan duration) => LastDuration = duration;

		public void Stop() => LastDuration = TimeSpan.Zero;

		public async Task VibrateAsync(uint durationMS, uint intervalMS, uint repeatCount)
		{
			for (long i = 0; i <= repeatCount; i++)
			{
				Start(TimeSpan.FromMilliseconds(durationMS));
				await Task.Delay((int)durationMS + (i < repeatCount ? (int)intervalMS : 0));
			}
			Stop();
		}
	}

	/// <summary>Holds the text last copied (the process's clipboard).</summary>
	public class ClipboardService : IClipboardService
	{
		public static string Text { get; private set; }
		public static string Label { get; private set; }

		public void CopyToClipboard(string text, string label = null)
		{
			Text = text;
			Label = label;
		}
	}

	public interface IMemoryUsage
	{
		long ApplicationAvailableMemoryMB { get; }
		long ApplicationMemoryLimitMB { get; }
	}

	/// <summary>The process's memory against the runtime's limit, in megabytes.</summary>
	public class MemoryUsage : IMemoryUsage
	{
		public long ApplicationMemoryLimitMB => GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024);
		public long ApplicationAvailableMemoryMB => ApplicationMemoryLimitMB - Process.GetCurrentProcess().WorkingSet64 / (1024 * 1024);
	}
}

namespace Calcium.Services
{
	using Calcium.Device;

	public interface IPowerService
	{
		DevicePowerSource PowerSource { get; }
		BatteryState BatteryState { get; }
		int RemainingBatteryChargePercent { get; }
		TimeSpan RemainingBatteryDischargeTime { get; }
		void Start();
	}

	public interface IVibrateController
	{
		void Start(TimeSpan duration);
		/// <summary>Vibrates for durationMS, then repeats repeatCount times after intervalMS pauses.</summary>
		Task VibrateAsync(uint durationMS, uint intervalMS, uint repeatCount);
	}

	public interface IClipboardService
	{
		void CopyToClipboard(string text, string label = null);
	}
}

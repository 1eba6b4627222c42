/*
 * Tracks battery status from Android's battery-changed broadcast. Start registers a
 * BatteryReceiver that sends every broadcast to Update. Update recomputes the power source, state
 * and charge percent, and publishes an event for the source or the percent only when it differs
 * from the stored value.
 */
using System;
using Android.Content;
using Android.OS;
using Calcium;
using Calcium.Device;
using Calcium.Services;

namespace Lanrabex.Services.Implementation
{
	/// <summary>
	/// Follows the battery broadcasts: keeps the power source, state and charge, and publishes a
	/// PowerSourceChangeEvent or RemainingBatteryChargeEvent when they change.
	/// </summary>
	class PowerService : IPowerService
	{
		class BatteryReceiver : BroadcastReceiver
		{
			readonly PowerService service;

			public BatteryReceiver(PowerService service) => this.service = service;

			public override void OnReceive(Context context, Intent intent) => service.Update(intent);
		}

		public DevicePowerSource PowerSource { get; private set; } = DevicePowerSource.Battery;

		public BatteryState BatteryState { get; private set; }

		public int RemainingBatteryChargePercent { get; private set; } = 100;

		/// <summary>
		/// Android doesn't estimate the time left, so this stays zero.
		/// </summary>
		public TimeSpan RemainingBatteryDischargeTime => TimeSpan.Zero;

		public void Start()
		{
			var context = Dependency.Resolve<Context>();
			// The battery-changed broadcast is sticky, so registering returns the latest intent,
			// which seeds the values right away.
			Intent current = context.RegisterReceiver(new BatteryReceiver(this), new IntentFilter(Intent.ActionBatteryChanged));
			if (current != null)
				Update(current);
		}

		void Update(Intent intent)
		{
			int level = intent.GetIntExtra(BatteryManager.ExtraLevel, -1), scale = intent.GetIntExtra(BatteryManager.ExtraScale, 100);
			var status = (BatteryStatus)intent.GetIntExtra(BatteryManager.ExtraStatus, (int)BatteryStatus.Unknown);
			var source = intent.GetIntExtra(BatteryManager.ExtraPlugged, 0) != 0 ? DevicePowerSource.External : DevicePowerSource.Battery;
			// Statuses other than the four mapped ones become Unknown; this value changes without
			// publishing an event.
			BatteryState = status == BatteryStatus.Charging ? BatteryState.Charging : status == BatteryStatus.Discharging ? BatteryState.Discharging
				: status == BatteryStatus.Full ? BatteryState.Full : status == BatteryStatus.NotCharging ? BatteryState.NotCharging : BatteryState.Unknown;
			var messenger = Dependency.Resolve<IMessenger>();
			if (source != PowerSource)
			{
				PowerSource = source;
				// The returned task isn't awaited.
				messenger.PublishAsync(new PowerSourceChangeEvent(this, source));
			}
			// A missing level or a non-positive scale keeps the last percent; otherwise integer
			// division applies, e.g. level 37 of scale 50 gives 74.
			int percent = level < 0 || scale <= 0 ? RemainingBatteryChargePercent : level * 100 / scale;
			if (percent != RemainingBatteryChargePercent)
			{
				RemainingBatteryChargePercent = percent;
				messenger.PublishAsync(new RemainingBatteryChargeEvent(this, percent));
			}
		}
	}
}

// Stand-in for the Bluebird device's barcode service: answers the BBAPI broadcasts (open, close, trigger, parameters) and broadcasts decodes.
using System.Collections.Generic;
using System.Text;
using Android.App;
using Android.Content;

namespace Lanrabex.DeviceSupport.Sdks.Bluebird
{
	public class BluebirdDevice : BroadcastReceiver
	{
		const string Prefix = "kr.co.bluebird.android.bbapi.action.";
		static BluebirdDevice instance;

		public int Handle { get; private set; }
		public bool IsOpen { get; private set; }
		public bool TriggerOn { get; private set; }
		/// <summary>The reader parameters set with BARCODE_SET_PARAMETER, by parameter id.</summary>
		public Dictionary<int, string> Parameters { get; } = new Dictionary<int, string>();

		public static BluebirdDevice Instance => instance;

		/// <summary>Starts the device's barcode service (receives the BBAPI actions on the application context).</summary>
		public static BluebirdDevice Install()
		{
			instance ??= new BluebirdDevice();
			var filter = new IntentFilter();
			foreach (var action in new[] { "BARCODE_OPEN", "BARCODE_CLOSE", "BARCODE_SET_TRIGGER", "BARCODE_SET_PARAMETER" })
				filter.AddAction(Prefix + action);
			// The device's service outlives a fresh start of the app (a host launch forgets the receivers): it registers again.
			try { Application.Context.UnregisterReceiver(instance); } catch (Java.Lang.IllegalArgumentException) { }
			Application.Context.RegisterReceiver(instance, filter);
			return instance;
		}

		public override void OnReceive(Context context, Intent intent)
		{
			int seq = intent.GetIntExtra("EXTRA_INT_DATA3", 0);
			switch (intent.Action.Substring(Prefix.Length))
			{
				case "BARCODE_OPEN": IsOpen = true; Handle = 1; break;
				case "BARCODE_CLOSE": IsOpen = false; TriggerOn = false; break;
				case "BARCODE_SET_TRIGGER": TriggerOn = seq == 400 || intent.GetIntExtra("EXTRA_INT_DATA2", 0) == 1; break;
				case "BARCODE_SET_PARAMETER": Parameters[intent.GetIntExtra("EXTRA_INT_DATA2", 0)] = intent.GetStringExtra("EXTRA_STR_DATA1"); break;
			}
			var reply = new Intent(Prefix + "BARCODE_CALLBACK_REQUEST_SUCCESS");
			reply.PutExtra("EXTRA_HANDLE", Handle);
			reply.PutExtra("EXTRA_INT_DATA3", seq);
			context.SendBroadcast(reply);
		}

		/// <summary>
		/// The host's trigger: the open reader decodes <paramref name="data"/> with the given BluebirdApi
		/// symbology code and broadcasts it. False when the reader is not open.
		/// </summary>
		public static bool Simulate(string data, int symbology)
		{
			if (instance == null || !instance.IsOpen) return false;
			var intent = new Intent(Prefix + "BARCODE_CALLBACK_DECODING_DATA");
			intent.PutExtra("EXTRA_HANDLE", instance.Handle);
			intent.PutExtra("EXTRA_INT_DATA2", symbology);
			intent.PutExtra("EXTRA_BARCODE_DECODING_DATA", Encoding.UTF8.GetBytes(data));
			Application.Context.SendBroadcast(intent);
			return true;
		}
	}
}

// Stand-in for the Zebra EMDK binding (Symbol.XamarinEMDK): the manager opens at once and hands out one barcode manager.
using System;
using System.Collections.Generic;
using Android.Content;
using Symbol.XamarinEMDK.Barcode;

namespace Symbol.XamarinEMDK
{
	public class EMDKManager
	{
		public enum FEATURE_TYPE { Barcode }

		public interface IEMDKListener
		{
			void OnClosed();
			void OnOpened(EMDKManager p0);
			void OnStatus(StatusData p0, EMDKBase p1);
		}

		public class StatusData { }

		readonly Dictionary<FEATURE_TYPE, EMDKBase> features = new Dictionary<FEATURE_TYPE, EMDKBase>();

		/// <summary>Opens the manager and calls the listener's OnOpened, as the EMDK service does once bound.</summary>
		public static EMDKResults GetEMDKManager(Context context, IEMDKListener listener)
		{
			listener.OnOpened(new EMDKManager());
			return new EMDKResults { StatusCode = EMDKResults.STATUS_CODE.Success };
		}

		public EMDKBase GetInstance(FEATURE_TYPE feature)
		{
			if (!features.TryGetValue(feature, out var instance))
				features[feature] = instance = new BarcodeManager();
			return instance;
		}

		public void Release(FEATURE_TYPE feature) => features.Remove(feature);

		public void Release() => features.Clear();
	}
}

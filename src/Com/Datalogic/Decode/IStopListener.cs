using Android.Runtime;
using Java.Interop;
using Java.Lang;


namespace Com.Datalogic.Decode {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.datalogic.decode']/interface[@name='StopListener']"
	[global::Android.Runtime.Register ("com/datalogic/decode/StopListener", "", "Com.Datalogic.Decode.IStopListenerInvoker")]
	public interface IStopListener : global::Java.Interop.IJavaPeerable {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.datalogic.decode']/interface[@name='StopListener']/method[@name='onScanStopped' and count(parameter)=0]"
		/// <java-name>onScanStopped</java-name>
		[global::Android.Runtime.Register ("onScanStopped", "()V", "GetOnScanStoppedHandler:Com.Datalogic.Decode.IStopListenerInvoker, Lanrabex.DeviceSupport.Bindings")]
		void OnScanStopped ();
	}
}

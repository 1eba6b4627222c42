using Android.Runtime;
using Java.Interop;
using Java.Lang;


namespace Com.Datalogic.Decode {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.datalogic.decode']/interface[@name='TimeoutListener']"
	[global::Android.Runtime.Register ("com/datalogic/decode/TimeoutListener", "", "Com.Datalogic.Decode.ITimeoutListenerInvoker")]
	public interface ITimeoutListener : global::Java.Interop.IJavaPeerable {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.datalogic.decode']/interface[@name='TimeoutListener']/method[@name='onScanTimeout' and count(parameter)=0]"
		/// <java-name>onScanTimeout</java-name>
		[global::Android.Runtime.Register ("onScanTimeout", "()V", "GetOnScanTimeoutHandler:Com.Datalogic.Decode.ITimeoutListenerInvoker, Lanrabex.DeviceSupport.Bindings")]
		void OnScanTimeout ();
	}
}

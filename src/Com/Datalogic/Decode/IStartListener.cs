using Android.Runtime;
using Java.Interop;
using Java.Lang;


namespace Com.Datalogic.Decode {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.datalogic.decode']/interface[@name='StartListener']"
	[global::Android.Runtime.Register ("com/datalogic/decode/StartListener", "", "Com.Datalogic.Decode.IStartListenerInvoker")]
	public interface IStartListener : global::Java.Interop.IJavaPeerable {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.datalogic.decode']/interface[@name='StartListener']/method[@name='onScanStarted' and count(parameter)=0]"
		/// <java-name>onScanStarted</java-name>
		[global::Android.Runtime.Register ("onScanStarted", "()V", "GetOnScanStartedHandler:Com.Datalogic.Decode.IStartListenerInvoker, Lanrabex.DeviceSupport.Bindings")]
		void OnScanStarted ();
	}
}

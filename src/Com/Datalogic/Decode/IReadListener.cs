using Android.Runtime;
using Java.Interop;
using Java.Lang;


namespace Com.Datalogic.Decode {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.datalogic.decode']/interface[@name='ReadListener']"
	[global::Android.Runtime.Register ("com/datalogic/decode/ReadListener", "", "Com.Datalogic.Decode.IReadListenerInvoker")]
	public interface IReadListener : global::Java.Interop.IJavaPeerable {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.datalogic.decode']/interface[@name='ReadListener']/method[@name='onRead' and count(parameter)=1 and parameter[1][@type='com.datalogic.decode.DecodeResult']]"
		[global::Android.Runtime.Register ("onRead", "(Lcom/datalogic/decode/DecodeResult;)V", "GetOnRead_Lcom_datalogic_decode_DecodeResult_Handler:Com.Datalogic.Decode.IReadListenerInvoker, Lanrabex.DeviceSupport.Bindings")]
		void OnRead (global::Com.Datalogic.Decode.IDecodeResult p0);
	}
}

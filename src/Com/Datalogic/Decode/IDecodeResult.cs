/*
 * Binds the Java interface com.datalogic.decode.DecodeResult as three read-only members: a
 * BarcodeID, the raw bytes and the text. Each Register attribute ties a member to its Java method
 * name, its JNI descriptor, and the handler and invoker type used when Java calls a managed
 * implementation.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Java.Lang;


namespace Com.Datalogic.Decode {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.datalogic.decode']/interface[@name='DecodeResult']"
	[global::Android.Runtime.Register ("com/datalogic/decode/DecodeResult", "", "Com.Datalogic.Decode.IDecodeResultInvoker")]
	public interface IDecodeResult : global::Java.Interop.IJavaPeerable {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.datalogic.decode']/interface[@name='DecodeResult']/method[@name='getBarcodeID' and count(parameter)=0]"
		global::Com.Datalogic.Decode.BarcodeID? BarcodeID {
			// The descriptor takes no arguments and returns a BarcodeID object reference, so the
			// property may be null.
			[global::Android.Runtime.Register ("getBarcodeID", "()Lcom/datalogic/decode/BarcodeID;", "GetGetBarcodeIDHandler:Com.Datalogic.Decode.IDecodeResultInvoker, Lanrabex.DeviceSupport.Bindings")]
			get;
		}
		/// <java-name>getRawData</java-name>
		[global::Android.Runtime.Register ("getRawData", "()[B", "GetGetRawDataHandler:Com.Datalogic.Decode.IDecodeResultInvoker, Lanrabex.DeviceSupport.Bindings")]
		byte[]? GetRawData ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.datalogic.decode']/interface[@name='DecodeResult']/method[@name='getText' and count(parameter)=0]"
		string? Text {
			// A Java String result, surfaced as a nullable C# string.
			[global::Android.Runtime.Register ("getText", "()Ljava/lang/String;", "GetGetTextHandler:Com.Datalogic.Decode.IDecodeResultInvoker, Lanrabex.DeviceSupport.Bindings")]
			get;
		}
	}
}

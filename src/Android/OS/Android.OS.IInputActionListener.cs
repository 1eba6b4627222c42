#pragma warning disable 1591

namespace Android.OS {
	// Metadata.xml XPath interface reference: path="/api/package[@name='android.os']/interface[@name='IInputActionListener']"
	[global::Android.Runtime.Register ("android/os/IInputActionListener", "", "Android.OS.IInputActionListenerInvoker")]
	public interface IInputActionListener : global::Android.OS.IInterface, global::Java.Interop.IJavaPeerable {
		// Metadata.xml XPath method reference: path="/api/package[@name='android.os']/interface[@name='IInputActionListener']/method[@name='onInputChanged' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='android.os.Bundle']]"
		[global::Android.Runtime.Register ("onInputChanged", "(IILandroid/os/Bundle;)V", "GetOnInputChanged_IILandroid_os_Bundle_Handler:Android.OS.IInputActionListenerInvoker, Lanrabex.DeviceSupport.Bindings")]
		void OnInputChanged (int p0, int p1, global::Android.OS.Bundle? p2);

	}
}

/*
 * Binds com.datalogic.device.configuration.PropertyGetter, the read side that IPropertyEditor
 * extends. Each of its four methods takes an int array first and a second, caller-supplied array
 * whose element type varies, and returns a Java int. The second array's type follows the Java one:
 * bool[] for boolean[], int[] for int[], string?[] for String[], and a jagged int[][] for int[][].
 */
using Android.OS;
using Android.Runtime;
using Com.Datalogic.Device.Configuration;
using System;


namespace Com.Datalogic.Device.Configuration {
	[global::Android.Runtime.Register ("com/datalogic/device/configuration/PropertyGetter", "", "Com.Datalogic.Device.Configuration.IPropertyGetterInvoker")]
	public interface IPropertyGetter : global::Java.Interop.IJavaPeerable {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.datalogic.device.configuration']/interface[@name='PropertyGetter']/method[@name='getPropertyAvailability' and count(parameter)=2 and parameter[1][@type='int[]'] and parameter[2][@type='boolean[]']]"
		[global::Android.Runtime.Register ("getPropertyAvailability", "([I[Z)I", "GetGetPropertyAvailability_arrayIarrayZHandler:Com.Datalogic.Device.Configuration.IPropertyGetterInvoker, Lanrabex.DeviceSupport.Bindings")]
		int GetPropertyAvailability (int[] p0, bool[] p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.datalogic.device.configuration']/interface[@name='PropertyGetter']/method[@name='getPropertyInts' and count(parameter)=2 and parameter[1][@type='int[]'] and parameter[2][@type='int[]']]"
		[global::Android.Runtime.Register ("getPropertyInts", "([I[I)I", "GetGetPropertyInts_arrayIarrayIHandler:Com.Datalogic.Device.Configuration.IPropertyGetterInvoker, Lanrabex.DeviceSupport.Bindings")]
		int GetPropertyInts (int[] p0, int[] p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.datalogic.device.configuration']/interface[@name='PropertyGetter']/method[@name='getPropertyRanges' and count(parameter)=2 and parameter[1][@type='int[]'] and parameter[2][@type='int[][]']]"
		[global::Android.Runtime.Register ("getPropertyRanges", "([I[[I)I", "GetGetPropertyRanges_arrayIarrayarrayIHandler:Com.Datalogic.Device.Configuration.IPropertyGetterInvoker, Lanrabex.DeviceSupport.Bindings")]
		int GetPropertyRanges (int[] p0, int[][]? p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.datalogic.device.configuration']/interface[@name='PropertyGetter']/method[@name='getPropertyStrings' and count(parameter)=2 and parameter[1][@type='int[]'] and parameter[2][@type='java.lang.String[]']]"
		[global::Android.Runtime.Register ("getPropertyStrings", "([I[Ljava/lang/String;)I", "GetGetPropertyStrings_arrayIarrayLjava_lang_String_Handler:Com.Datalogic.Device.Configuration.IPropertyGetterInvoker, Lanrabex.DeviceSupport.Bindings")]
		int GetPropertyStrings (int[] p0, string?[]? p1);
	}
}

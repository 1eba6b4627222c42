/*
 * Binds com.datalogic.device.configuration.PropertyEditor, which adds three calls to
 * IPropertyGetter, each returning a Java int: CommitProperties and two setters. Both setters take
 * an int array first and a value array second, of int or of String.
 */
using Android.OS;
using Android.Runtime;
using Com.Datalogic.Device.Configuration;
using System;


namespace Com.Datalogic.Device.Configuration {
	[global::Android.Runtime.Register ("com/datalogic/device/configuration/PropertyEditor", "", "Com.Datalogic.Device.Configuration.IPropertyEditorInvoker")]
	public interface IPropertyEditor : global::Com.Datalogic.Device.Configuration.IPropertyGetter {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.datalogic.device.configuration']/interface[@name='PropertyEditor']/method[@name='commitProperties' and count(parameter)=0]"
		[global::Android.Runtime.Register ("commitProperties", "()I", "GetCommitPropertiesHandler:Com.Datalogic.Device.Configuration.IPropertyEditorInvoker, Lanrabex.DeviceSupport.Bindings")]
		int CommitProperties ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.datalogic.device.configuration']/interface[@name='PropertyEditor']/method[@name='setPropertyInts' and count(parameter)=2 and parameter[1][@type='int[]'] and parameter[2][@type='int[]']]"
		[global::Android.Runtime.Register ("setPropertyInts", "([I[I)I", "GetSetPropertyInts_arrayIarrayIHandler:Com.Datalogic.Device.Configuration.IPropertyEditorInvoker, Lanrabex.DeviceSupport.Bindings")]
		int SetPropertyInts (int[] p0, int[] p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.datalogic.device.configuration']/interface[@name='PropertyEditor']/method[@name='setPropertyStrings' and count(parameter)=2 and parameter[1][@type='int[]'] and parameter[2][@type='java.lang.String[]']]"
		[global::Android.Runtime.Register ("setPropertyStrings", "([I[Ljava/lang/String;)I", "GetSetPropertyStrings_arrayIarrayLjava_lang_String_Handler:Com.Datalogic.Device.Configuration.IPropertyEditorInvoker, Lanrabex.DeviceSupport.Bindings")]
		int SetPropertyStrings (int[] p0, string?[]? p1);
	}
}

using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Datalogic.Decode.Configuration
{
	/// <summary>
	///  <para> Configuration parameters for the EAN-13 symbology.</para>
	/// </summary>
	/// <java-name>
	/// com/datalogic/decode/configuration/Ean13
	/// </java-name>
	[global::Android.Runtime.Register ("com/datalogic/decode/configuration/Ean13", DoNotGenerateAcw=true)]
	public partial class Ean13 : global::Com.Datalogic.Decode.Configuration.SymbologyBase {
		/// <summary>
		///  <para>Convert the EAN-13 symbol to an ISBN.  </para>
		/// </summary>
		/// <java-name>
		/// convertToISBN
		/// </java-name>
		[Register ("convertToISBN")]
		public global::Com.Datalogic.Device.Configuration.BooleanProperty ConvertToISBN {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Datalogic.Device.Configuration.BooleanProperty> (_members.InstanceFields.GetObjectValue("convertToISBN.Lcom/datalogic/device/configuration/BooleanProperty;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue("convertToISBN.Lcom/datalogic/device/configuration/BooleanProperty;", this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		///  <para>Convert the EAN-13 symbol to an ISSN.  </para>
		/// </summary>
		/// <java-name>
		/// convertToISSN
		/// </java-name>
		[Register ("convertToISSN")]
		public global::Com.Datalogic.Device.Configuration.BooleanProperty ConvertToISSN {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Datalogic.Device.Configuration.BooleanProperty> (_members.InstanceFields.GetObjectValue("convertToISSN.Lcom/datalogic/device/configuration/BooleanProperty;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue("convertToISSN.Lcom/datalogic/device/configuration/BooleanProperty;", this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		///  <para>Determines whether EAN-13 Modulo 10 Check Digit is transmitted with decoded data.  </para>
		/// </summary>
		/// <java-name>
		/// sendChecksum
		/// </java-name>
		[Register ("sendChecksum")]
		public global::Com.Datalogic.Device.Configuration.BooleanProperty SendChecksum {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Datalogic.Device.Configuration.BooleanProperty> (_members.InstanceFields.GetObjectValue("sendChecksum.Lcom/datalogic/device/configuration/BooleanProperty;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue("sendChecksum.Lcom/datalogic/device/configuration/BooleanProperty;", this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected Ean13 (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/datalogic/decode/configuration/Ean13", typeof (Ean13));
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.datalogic.decode.configuration']/class[@name='Ean13']/constructor[@name='Ean13' and count(parameter)=1 and parameter[1][@type='com.datalogic.device.configuration.PropertyGetter']]"
		[Register (".ctor", "(Lcom/datalogic/device/configuration/PropertyGetter;)V", "")]
		public unsafe Ean13 (global::Com.Datalogic.Device.Configuration.IPropertyGetter p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/datalogic/device/configuration/PropertyGetter;)V", this.GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/datalogic/device/configuration/PropertyGetter;)V", this, __args);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

	}
}

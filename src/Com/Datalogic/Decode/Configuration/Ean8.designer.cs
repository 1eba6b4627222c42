using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Datalogic.Decode.Configuration
{
	/// <summary>
	///  <para> Configuration parameters for the EAN-8 symbology.</para>
	/// </summary>
	/// <java-name>
	/// com/datalogic/decode/configuration/Ean8
	/// </java-name>
	[global::Android.Runtime.Register ("com/datalogic/decode/configuration/Ean8", DoNotGenerateAcw=true)]
	public partial class Ean8 : global::Com.Datalogic.Decode.Configuration.SymbologyBase {
		/// <summary>
		///  <para>Convert EAN-8 symbol to EAN-13.</para>
		/// </summary>
		/// <java-name>
		/// convertToEan13
		/// </java-name>
		[Register ("convertToEan13")]
		public global::Com.Datalogic.Device.Configuration.BooleanProperty ConvertToEan13 {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Datalogic.Device.Configuration.BooleanProperty> (_members.InstanceFields.GetObjectValue("convertToEan13.Lcom/datalogic/device/configuration/BooleanProperty;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue("convertToEan13.Lcom/datalogic/device/configuration/BooleanProperty;", this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		///  <para>Determines whether EAN-8 Modulo 10 Check Digit is transmitted with the decoded data.</para>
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

		protected Ean8 (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/datalogic/decode/configuration/Ean8", typeof (Ean8));
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.datalogic.decode.configuration']/class[@name='Ean8']/constructor[@name='Ean8' and count(parameter)=1 and parameter[1][@type='com.datalogic.device.configuration.PropertyGetter']]"
		[Register (".ctor", "(Lcom/datalogic/device/configuration/PropertyGetter;)V", "")]
		public unsafe Ean8 (global::Com.Datalogic.Device.Configuration.IPropertyGetter p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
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

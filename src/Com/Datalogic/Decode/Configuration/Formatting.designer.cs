using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Datalogic.Decode.Configuration
{
	/// <summary>
	///  <para>Configuration parameters for the post-processing of the decoded data.  </para>
	/// </summary>
	/// <java-name>
	/// com/datalogic/decode/configuration/Formatting
	/// </java-name>
  	[global::Android.Runtime.Register ("com/datalogic/decode/configuration/Formatting", DoNotGenerateAcw=true)]
	public partial class Formatting : global::Com.Datalogic.Device.Configuration.PropertyGroup {
		/// <summary>
		///  <para> Allows setting the character to substitute for the Group Separator (ASCII 29) character.</para>
		/// </summary>
		/// <java-name>
		/// gsSubstitution
		/// </java-name>
  		[Register ("gsSubstitution")]
		public global::Com.Datalogic.Device.Configuration.TextProperty GsSubstitution {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Datalogic.Device.Configuration.TextProperty> (_members.InstanceFields.GetObjectValue("gsSubstitution.Lcom/datalogic/device/configuration/TextProperty;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue("gsSubstitution.Lcom/datalogic/device/configuration/TextProperty;", this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		///  <para>Label prefix characters added before each barcode symbol.  </para>
		/// </summary>
		/// <java-name>
		/// labelPrefix
		/// </java-name>
  		[Register ("labelPrefix")]
		public global::Com.Datalogic.Device.Configuration.TextProperty LabelPrefix {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Datalogic.Device.Configuration.TextProperty> (_members.InstanceFields.GetObjectValue("labelPrefix.Lcom/datalogic/device/configuration/TextProperty;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue("labelPrefix.Lcom/datalogic/device/configuration/TextProperty;", this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		///  <para> Label suffix characters added after each barcode symbol.  </para>
		/// </summary>
		/// <java-name>
		/// labelSuffix
		/// </java-name>
  		[Register ("labelSuffix")]
		public global::Com.Datalogic.Device.Configuration.TextProperty LabelSuffix {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Datalogic.Device.Configuration.TextProperty> (_members.InstanceFields.GetObjectValue("labelSuffix.Lcom/datalogic/device/configuration/TextProperty;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue("labelSuffix.Lcom/datalogic/device/configuration/TextProperty;", this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		///  <para> Removes from the decoded data any non-printable characters.  </para>
		/// </summary>
		/// <java-name>
		/// removeNonPrintableChars
		/// </java-name>
  		[Register ("removeNonPrintableChars")]
		public global::Com.Datalogic.Device.Configuration.BooleanProperty RemoveNonPrintableChars {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Datalogic.Device.Configuration.BooleanProperty> (_members.InstanceFields.GetObjectValue("removeNonPrintableChars.Lcom/datalogic/device/configuration/BooleanProperty;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue("removeNonPrintableChars.Lcom/datalogic/device/configuration/BooleanProperty;", this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		///  <para>Controls the transmission of the symbology Code ID.</para>
		/// </summary>
		/// <java-name>
		/// sendCodeId
		/// </java-name>
  		[Register ("sendCodeId")]
		public global::Com.Datalogic.Device.Configuration.EnumProperty SendCodeId {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Datalogic.Device.Configuration.EnumProperty> (_members.InstanceFields.GetObjectValue("sendCodeId.Lcom/datalogic/device/configuration/EnumProperty;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue("sendCodeId.Lcom/datalogic/device/configuration/EnumProperty;", this, new JniObjectReference (native_value));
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

		protected Formatting (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/datalogic/decode/configuration/Formatting", typeof (Formatting));
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.datalogic.decode.configuration']/class[@name='Formatting']/constructor[@name='Formatting' and count(parameter)=1 and parameter[1][@type='com.datalogic.device.configuration.PropertyGetter']]"
		[Register (".ctor", "(Lcom/datalogic/device/configuration/PropertyGetter;)V", "")]
		public unsafe Formatting (global::Com.Datalogic.Device.Configuration.IPropertyGetter p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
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

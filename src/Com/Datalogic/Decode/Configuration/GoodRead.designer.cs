using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Datalogic.Decode.Configuration
{
	/// <summary>
	///  <para> Configuration parameters for the Good Read settings.</para>
	///  <para> These parameters control the GoodRead signaling, the LED, the vibration and the green spot.</para>
	/// </summary>
	/// <java-name>
	/// com/datalogic/decode/configuration/GoodRead
	/// </java-name>
  	[global::Android.Runtime.Register ("com/datalogic/decode/configuration/GoodRead", DoNotGenerateAcw=true)]
	public partial class GoodRead : global::Com.Datalogic.Device.Configuration.PropertyGroup {
		/// <summary>
		///  <para> Enables or disables the GoodRead signaling.</para>
		/// </summary>
		/// <java-name>
		/// goodReadEnable
		/// </java-name>
  		[Register ("goodReadEnable")]
		public global::Com.Datalogic.Device.Configuration.BooleanProperty GoodReadEnable {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Datalogic.Device.Configuration.BooleanProperty> (_members.InstanceFields.GetObjectValue("goodReadEnable.Lcom/datalogic/device/configuration/BooleanProperty;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue("goodReadEnable.Lcom/datalogic/device/configuration/BooleanProperty;", this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		///  <para> Enables or disables the LED signaling at each good read.</para>
		/// </summary>
		/// <java-name>
		/// goodReadLedEnable
		/// </java-name>
  		[Register ("goodReadLedEnable")]
		public global::Com.Datalogic.Device.Configuration.BooleanProperty GoodReadLedEnable {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Datalogic.Device.Configuration.BooleanProperty> (_members.InstanceFields.GetObjectValue("goodReadLedEnable.Lcom/datalogic/device/configuration/BooleanProperty;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue("goodReadLedEnable.Lcom/datalogic/device/configuration/BooleanProperty;", this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		///  <para> Enables or disables the vibration alert at each good read.</para>
		/// </summary>
		/// <java-name>
		/// goodReadVibrateEnable
		/// </java-name>
  		[Register ("goodReadVibrateEnable")]
		public global::Com.Datalogic.Device.Configuration.BooleanProperty GoodReadVibrateEnable {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Datalogic.Device.Configuration.BooleanProperty> (_members.InstanceFields.GetObjectValue("goodReadVibrateEnable.Lcom/datalogic/device/configuration/BooleanProperty;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue("goodReadVibrateEnable.Lcom/datalogic/device/configuration/BooleanProperty;", this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		///  <para> Enables or disables the green spot.</para>
		/// </summary>
		/// <java-name>
		/// greenSpotEnable
		/// </java-name>
  		[Register ("greenSpotEnable")]
		public global::Com.Datalogic.Device.Configuration.BooleanProperty GreenSpotEnable {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Datalogic.Device.Configuration.BooleanProperty> (_members.InstanceFields.GetObjectValue("greenSpotEnable.Lcom/datalogic/device/configuration/BooleanProperty;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue("greenSpotEnable.Lcom/datalogic/device/configuration/BooleanProperty;", this, new JniObjectReference (native_value));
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

		protected GoodRead (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/datalogic/decode/configuration/GoodRead", typeof (GoodRead));
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.datalogic.decode.configuration']/class[@name='GoodRead']/constructor[@name='GoodRead' and count(parameter)=1 and parameter[1][@type='com.datalogic.device.configuration.PropertyGetter']]"
		[Register (".ctor", "(Lcom/datalogic/device/configuration/PropertyGetter;)V", "")]
		public unsafe GoodRead (global::Com.Datalogic.Device.Configuration.IPropertyGetter p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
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

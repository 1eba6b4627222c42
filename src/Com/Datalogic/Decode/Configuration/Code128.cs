/*
 * Exposes a Java barcode-symbology configuration object to .NET, giving read and write access to
 * two of its Java fields: a BooleanProperty and a CharacterProperty. Each property accessor reads
 * or writes the Java field directly through the static _members cache, which resolves the Java
 * class once and finds each field by a key made of the field name, a dot and its JNI type
 * signature. Instances come either from the public constructor, which creates a new Java object
 * from a property getter, or from the protected constructor, which wraps a Java reference that
 * already exists. All other behaviour is inherited from SymbologyLengths.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Datalogic.Decode.Configuration {
	
	
	// Metadata.xml XPath class reference: path="/api/package[@name='com.datalogic.decode.configuration']/class[@name='Code128']"
	[global::Android.Runtime.Register ("com/datalogic/decode/configuration/Code128", DoNotGenerateAcw=true)]
	public class Code128 : global::Com.Datalogic.Decode.Configuration.SymbologyLengths {
		/// <summary>
		/// One cache per class, shared by all instances; it resolves the Java class and remembers
		/// field and constructor IDs, so only the first access to each member pays for the JNI
		/// lookup.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/datalogic/decode/configuration/Code128", typeof (Code128));
		// Metadata.xml XPath field reference: path="/api/package[@name='com.datalogic.decode.configuration']/class[@name='Code128']/field[@name='gs1_128']"
		[Register ("gs1_128")]
		public global::Com.Datalogic.Device.Configuration.BooleanProperty Gs1128 {
			get {
				// GetObjectValue yields a local reference, and TransferLocalRef hands it to the
				// wrapper, so no local reference is left behind; a null Java field gives null
				// here, and each read can return a different wrapper for the same Java object.
				return global::Java.Lang.Object.GetObject<global::Com.Datalogic.Device.Configuration.BooleanProperty> (_members.InstanceFields.GetObjectValue ("gs1_128.Lcom/datalogic/device/configuration/BooleanProperty;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// A fresh local reference is made for the value (a null value writes a Java null),
				// and the finally block releases it even if SetValue throws, so repeated writes do
				// not fill the thread's local reference table.
				IntPtr local_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("gs1_128.Lcom/datalogic/device/configuration/BooleanProperty;", this, new JniObjectReference (local_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (local_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.datalogic.decode.configuration']/class[@name='Code128']/field[@name='gs1_128_userID']"
		[Register ("gs1_128_userID")]
		public global::Com.Datalogic.Device.Configuration.CharacterProperty Gs1128UserID {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Datalogic.Device.Configuration.CharacterProperty> (_members.InstanceFields.GetObjectValue ("gs1_128_userID.Lcom/datalogic/device/configuration/CharacterProperty;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr local_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("gs1_128_userID.Lcom/datalogic/device/configuration/CharacterProperty;", this, new JniObjectReference (local_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (local_value);
				}
			}
		}

		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used when a Java reference to an existing object must be wrapped; transfer decides
		/// whether this peer takes over the reference or leaves it to the caller.
		/// </summary>
		protected Code128 (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.datalogic.decode.configuration']/class[@name='Code128']/constructor[@name='Code128' and count(parameter)=1 and parameter[1][@type='com.datalogic.device.configuration.PropertyGetter']]"
		[Register (".ctor", "(Lcom/datalogic/device/configuration/PropertyGetter;)V", "")]
		public unsafe Code128 (global::Com.Datalogic.Device.Configuration.IPropertyGetter p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If the handle is already set, the Java object was created from the Java side and
			// bound before this body ran, so creating another one would orphan it.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0 is null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/datalogic/device/configuration/PropertyGetter;)V", GetType (), __args);
				// The handle is bound before FinishCreateInstance runs the Java constructor, so
				// any call back into managed code during construction finds this peer.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/datalogic/device/configuration/PropertyGetter;)V", this, __args);
			} finally {
				// Only p0's raw handle was copied into the argument block, so p0 must stay
				// reachable until the Java constructor has finished using it.
				global::System.GC.KeepAlive (p0);
			}
		}

	}
}

/*
 * Wraps a Java symbology configuration object and lets .NET code read and replace seven of its
 * property fields: five BooleanProperty fields and two CharacterProperty fields. Each accessor
 * goes straight to the Java field on every call; nothing is cached on the managed side except the
 * field IDs held by the shared _members object. The getters return a new wrapper around the
 * current Java value. The setters write a new object reference into the field, which replaces the
 * property object itself instead of changing its value. Construction follows the usual two routes:
 * building a new Java object from an IPropertyGetter, or wrapping an existing reference.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Datalogic.Decode.Configuration {
	
	
	// Metadata.xml XPath class reference: path="/api/package[@name='com.datalogic.decode.configuration']/class[@name='Code39']"
	[global::Android.Runtime.Register ("com/datalogic/decode/configuration/Code39", DoNotGenerateAcw=true)]
	public class Code39 : global::Com.Datalogic.Decode.Configuration.SymbologyLengths {
		/// <summary>
		/// The class name given here must match the Java class in the Register attribute above;
		/// every field key and constructor signature below is looked up against this class.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/datalogic/decode/configuration/Code39", typeof (Code39));
		// Metadata.xml XPath field reference: path="/api/package[@name='com.datalogic.decode.configuration']/class[@name='Code39']/field[@name='code32']"
		[Register ("code32")]
		public global::Com.Datalogic.Device.Configuration.BooleanProperty Code32 {
			get {
				// The key is the field name followed by its JNI type signature; if the Java field
				// is missing or has a different type, the lookup fails at first access and is not
				// caught at compile time.
				return global::Java.Lang.Object.GetObject<global::Com.Datalogic.Device.Configuration.BooleanProperty> (_members.InstanceFields.GetObjectValue ("code32.Lcom/datalogic/device/configuration/BooleanProperty;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// The local reference is deleted in finally whether or not the write succeeds; the
				// Java field keeps its own reference to the object, so deleting this one does not
				// free it.
				IntPtr local_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("code32.Lcom/datalogic/device/configuration/BooleanProperty;", this, new JniObjectReference (local_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (local_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.datalogic.decode.configuration']/class[@name='Code39']/field[@name='code32_userID']"
		[Register ("code32_userID")]
		public global::Com.Datalogic.Device.Configuration.CharacterProperty Code32UserID {
			get {
				// The same pattern as the boolean fields, except that the signature names
				// CharacterProperty, so the wrapper type and the JNI type must change together.
				return global::Java.Lang.Object.GetObject<global::Com.Datalogic.Device.Configuration.CharacterProperty> (_members.InstanceFields.GetObjectValue ("code32_userID.Lcom/datalogic/device/configuration/CharacterProperty;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr local_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("code32_userID.Lcom/datalogic/device/configuration/CharacterProperty;", this, new JniObjectReference (local_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (local_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.datalogic.decode.configuration']/class[@name='Code39']/field[@name='enableChecksum']"
		[Register ("enableChecksum")]
		public global::Com.Datalogic.Device.Configuration.BooleanProperty EnableChecksum {
			get {
				// The getter reads the field at call time, so a value that Java code stores later
				// is seen on the next read; a wrapper obtained earlier keeps pointing at the old
				// object.
				return global::Java.Lang.Object.GetObject<global::Com.Datalogic.Device.Configuration.BooleanProperty> (_members.InstanceFields.GetObjectValue ("enableChecksum.Lcom/datalogic/device/configuration/BooleanProperty;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr local_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("enableChecksum.Lcom/datalogic/device/configuration/BooleanProperty;", this, new JniObjectReference (local_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (local_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.datalogic.decode.configuration']/class[@name='Code39']/field[@name='fullAscii']"
		[Register ("fullAscii")]
		public global::Com.Datalogic.Device.Configuration.BooleanProperty FullAscii {
			get {
				// The managed wrapper type in GetObject must be compatible with the Java class the
				// field actually holds; the key string fixes the declared type.
				return global::Java.Lang.Object.GetObject<global::Com.Datalogic.Device.Configuration.BooleanProperty> (_members.InstanceFields.GetObjectValue ("fullAscii.Lcom/datalogic/device/configuration/BooleanProperty;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr local_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("fullAscii.Lcom/datalogic/device/configuration/BooleanProperty;", this, new JniObjectReference (local_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (local_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.datalogic.decode.configuration']/class[@name='Code39']/field[@name='sendChecksum']"
		[Register ("sendChecksum")]
		public global::Com.Datalogic.Device.Configuration.BooleanProperty SendChecksum {
			get {
				// The Java field is read by its exact Java name, which differs in case from the
				// .NET property name; the Register attribute above carries the same name.
				return global::Java.Lang.Object.GetObject<global::Com.Datalogic.Device.Configuration.BooleanProperty> (_members.InstanceFields.GetObjectValue ("sendChecksum.Lcom/datalogic/device/configuration/BooleanProperty;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr local_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("sendChecksum.Lcom/datalogic/device/configuration/BooleanProperty;", this, new JniObjectReference (local_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (local_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.datalogic.decode.configuration']/class[@name='Code39']/field[@name='trioptic']"
		[Register ("trioptic")]
		public global::Com.Datalogic.Device.Configuration.BooleanProperty Trioptic {
			get {
				// Every getter call crosses JNI and allocates or looks up a wrapper, so callers
				// that read the same field in a loop may want to hold on to the result.
				return global::Java.Lang.Object.GetObject<global::Com.Datalogic.Device.Configuration.BooleanProperty> (_members.InstanceFields.GetObjectValue ("trioptic.Lcom/datalogic/device/configuration/BooleanProperty;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr local_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("trioptic.Lcom/datalogic/device/configuration/BooleanProperty;", this, new JniObjectReference (local_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (local_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.datalogic.decode.configuration']/class[@name='Code39']/field[@name='trioptic_userID']"
		[Register ("trioptic_userID")]
		public global::Com.Datalogic.Device.Configuration.CharacterProperty TriopticUserID {
			get {
				// Pairs with the CharacterProperty setter below, which uses the identical key; the
				// two strings must stay in step.
				return global::Java.Lang.Object.GetObject<global::Com.Datalogic.Device.Configuration.CharacterProperty> (_members.InstanceFields.GetObjectValue ("trioptic_userID.Lcom/datalogic/device/configuration/CharacterProperty;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr local_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("trioptic_userID.Lcom/datalogic/device/configuration/CharacterProperty;", this, new JniObjectReference (local_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (local_value);
				}
			}
		}

		/// <summary>
		/// The raw JNI class handle from the shared cache; it is valid for as long as the cache
		/// holds the class, and callers must not delete it.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Returning this class's cache makes the base Java.Lang.Object machinery look up
			// members on this Java class instead of a base class.
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			// Paired with ThresholdType; the base binding code compares the runtime type against
			// it to tell a plain wrapper from a managed subclass.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			// The managed type registered with _members, that is Code39 itself, not the runtime
			// type of a subclass instance.
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// No Java object is created here; the reference passed in becomes this peer's handle, and
		/// the base class handles ownership.
		/// </summary>
		protected Code39 (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.datalogic.decode.configuration']/class[@name='Code39']/constructor[@name='Code39' and count(parameter)=1 and parameter[1][@type='com.datalogic.device.configuration.PropertyGetter']]"
		[Register (".ctor", "(Lcom/datalogic/device/configuration/PropertyGetter;)V", "")]
		public unsafe Code39 (global::Com.Datalogic.Device.Configuration.IPropertyGetter p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Reached when the runtime has already created and bound the Java object, as happens
			// when a managed subclass is built from the Java side.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Passing a null p0 sends a Java null; a non-null p0 is cast to Java.Lang.Object,
				// so an IPropertyGetter that is not a Java object throws InvalidCastException.
				__args [0] = new JniArgumentValue (p0 is null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// GetType() rather than typeof(Code39) is passed, so a managed subclass gets a
				// Java object of its own Java class.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/datalogic/device/configuration/PropertyGetter;)V", GetType (), __args);
				// TransferLocalRef lets the peer turn the new local reference into its own
				// long-lived one and release the local.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// This runs the Java constructor with the same argument block; it must come after
				// SetHandle, and the argument must still be valid when it runs.
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/datalogic/device/configuration/PropertyGetter;)V", this, __args);
			} finally {
				// This keeps p0 alive until the JNI constructor call has returned, because only
				// its handle was stored in the stack-allocated arguments.
				global::System.GC.KeepAlive (p0);
			}
		}

	}
}

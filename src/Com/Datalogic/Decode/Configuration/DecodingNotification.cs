/*
 * Wraps a Java property group whose six fields describe the good-read notification, exposed as one
 * TextProperty, one EnumProperty and four NumericProperty fields. Each accessor reads or writes
 * the Java field at call time through the shared _members cache, keyed by field name plus JNI type
 * signature. Getters return a new managed wrapper around the field's current object, and setters
 * replace the object reference stored in the field. The class derives from PropertyGroup and not
 * from SymbologyLengths, and it is built either from an IPropertyGetter or by wrapping an existing
 * Java reference.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Datalogic.Decode.Configuration {
	
	
	// Metadata.xml XPath class reference: path="/api/package[@name='com.datalogic.decode.configuration']/class[@name='DecodingNotification']"
	[global::Android.Runtime.Register ("com/datalogic/decode/configuration/DecodingNotification", DoNotGenerateAcw=true)]
	public class DecodingNotification : global::Com.Datalogic.Device.Configuration.PropertyGroup {
		/// <summary>
		/// This cache resolves the Java class once and keeps field IDs for every instance; the
		/// class name must match the one in the Register attribute.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/datalogic/decode/configuration/DecodingNotification", typeof (DecodingNotification));
		// Metadata.xml XPath field reference: path="/api/package[@name='com.datalogic.decode.configuration']/class[@name='DecodingNotification']/field[@name='goodReadAudioFile']"
		[Register ("goodReadAudioFile")]
		public global::Com.Datalogic.Device.Configuration.TextProperty GoodReadAudioFile {
			get {
				// The local reference from GetObjectValue is handed over with TransferLocalRef, so
				// this read leaves no JNI local behind; a null field gives null.
				return global::Java.Lang.Object.GetObject<global::Com.Datalogic.Device.Configuration.TextProperty> (_members.InstanceFields.GetObjectValue ("goodReadAudioFile.Lcom/datalogic/device/configuration/TextProperty;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// The value gets its own local reference, and a null value stores Java null in the
				// field.
				IntPtr local_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("goodReadAudioFile.Lcom/datalogic/device/configuration/TextProperty;", this, new JniObjectReference (local_value));
				} finally {
					// The local reference is released even if SetValue throws; the Java field
					// already holds its own reference, so the stored object stays alive.
					global::Android.Runtime.JNIEnv.DeleteLocalRef (local_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.datalogic.decode.configuration']/class[@name='DecodingNotification']/field[@name='goodReadAudioMode']"
		[Register ("goodReadAudioMode")]
		public global::Com.Datalogic.Device.Configuration.EnumProperty GoodReadAudioMode {
			get {
				// The field is declared as EnumProperty in the key, so the managed wrapper type
				// and the signature must agree or the lookup fails.
				return global::Java.Lang.Object.GetObject<global::Com.Datalogic.Device.Configuration.EnumProperty> (_members.InstanceFields.GetObjectValue ("goodReadAudioMode.Lcom/datalogic/device/configuration/EnumProperty;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// Assigning here swaps the whole property object in the Java field, and other
				// holders of the old wrapper still see the old object.
				IntPtr local_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("goodReadAudioMode.Lcom/datalogic/device/configuration/EnumProperty;", this, new JniObjectReference (local_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (local_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.datalogic.decode.configuration']/class[@name='DecodingNotification']/field[@name='goodReadAudioVolume']"
		[Register ("goodReadAudioVolume")]
		public global::Com.Datalogic.Device.Configuration.NumericProperty GoodReadAudioVolume {
			get {
				// Each read crosses JNI, so the result may be kept for repeated use rather than
				// fetched in a loop.
				return global::Java.Lang.Object.GetObject<global::Com.Datalogic.Device.Configuration.NumericProperty> (_members.InstanceFields.GetObjectValue ("goodReadAudioVolume.Lcom/datalogic/device/configuration/NumericProperty;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// The same write pattern as the other setters: make a local reference, write it,
				// and delete it in finally.
				IntPtr local_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("goodReadAudioVolume.Lcom/datalogic/device/configuration/NumericProperty;", this, new JniObjectReference (local_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (local_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.datalogic.decode.configuration']/class[@name='DecodingNotification']/field[@name='goodReadCount']"
		[Register ("goodReadCount")]
		public global::Com.Datalogic.Device.Configuration.NumericProperty GoodReadCount {
			get {
				// The key string carries the Java field name exactly as written in Java; renaming
				// the .NET property does not affect it.
				return global::Java.Lang.Object.GetObject<global::Com.Datalogic.Device.Configuration.NumericProperty> (_members.InstanceFields.GetObjectValue ("goodReadCount.Lcom/datalogic/device/configuration/NumericProperty;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// Every write creates and deletes one local reference, so many writes in a row do
				// not build up in the local reference table.
				IntPtr local_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("goodReadCount.Lcom/datalogic/device/configuration/NumericProperty;", this, new JniObjectReference (local_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (local_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.datalogic.decode.configuration']/class[@name='DecodingNotification']/field[@name='goodReadDuration']"
		[Register ("goodReadDuration")]
		public global::Com.Datalogic.Device.Configuration.NumericProperty GoodReadDuration {
			get {
				// This reads the field's current object, so a change made by Java code is visible
				// on the next read.
				return global::Java.Lang.Object.GetObject<global::Com.Datalogic.Device.Configuration.NumericProperty> (_members.InstanceFields.GetObjectValue ("goodReadDuration.Lcom/datalogic/device/configuration/NumericProperty;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// The signature in this key must match the one in the getter above; the two are
				// looked up separately.
				IntPtr local_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("goodReadDuration.Lcom/datalogic/device/configuration/NumericProperty;", this, new JniObjectReference (local_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (local_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.datalogic.decode.configuration']/class[@name='DecodingNotification']/field[@name='goodReadInterval']"
		[Register ("goodReadInterval")]
		public global::Com.Datalogic.Device.Configuration.NumericProperty GoodReadInterval {
			get {
				// This is the last of the four NumericProperty fields, and it follows the same
				// read path as the others.
				return global::Java.Lang.Object.GetObject<global::Com.Datalogic.Device.Configuration.NumericProperty> (_members.InstanceFields.GetObjectValue ("goodReadInterval.Lcom/datalogic/device/configuration/NumericProperty;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// If SetValue fails because the field cannot be found, the finally block still
				// releases the local reference.
				IntPtr local_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("goodReadInterval.Lcom/datalogic/device/configuration/NumericProperty;", this, new JniObjectReference (local_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (local_value);
				}
			}
		}

		/// <summary>
		/// This is the JNI class handle owned by _members and shared by all instances.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Returning this cache makes PropertyGroup's inherited member access resolve against
			// this Java class.
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			// Together with ThresholdType, this marks where the bound Java class ends and managed
			// subclasses begin.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			// This is the managed type registered with _members, not the runtime type of a
			// subclass.
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// This wraps an existing Java object, and the transfer value decides whether this peer
		/// takes over the reference.
		/// </summary>
		protected DecodingNotification (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.datalogic.decode.configuration']/class[@name='DecodingNotification']/constructor[@name='DecodingNotification' and count(parameter)=1 and parameter[1][@type='com.datalogic.device.configuration.PropertyGetter']]"
		[Register (".ctor", "(Lcom/datalogic/device/configuration/PropertyGetter;)V", "")]
		public unsafe DecodingNotification (global::Com.Datalogic.Device.Configuration.IPropertyGetter p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle is already present when the Java side created the object first, and in that
			// case nothing more must be done.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null p0 is passed as a Java null, and a non-null p0 must be a
				// Java.Lang.Object, or the cast throws.
				__args [0] = new JniArgumentValue (p0 is null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// Passing GetType() makes a managed subclass get an instance of its own Java
				// class.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/datalogic/device/configuration/PropertyGetter;)V", GetType (), __args);
				// The handle is bound before the Java constructor runs, so callbacks made during
				// construction find this peer.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/datalogic/device/configuration/PropertyGetter;)V", this, __args);
			} finally {
				// This holds p0 until the Java constructor has returned, since only its handle was
				// passed.
				global::System.GC.KeepAlive (p0);
			}
		}

	}
}

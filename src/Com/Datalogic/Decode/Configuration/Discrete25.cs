/*
 * Binds a Java symbology configuration class that declares no fields of its own, so it supplies
 * only its own JNI member cache, the runtime type hooks and the two constructors. Reads and writes
 * of its settings go through members inherited from SymbologyLengths, and those members resolve
 * against this class's cache.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Datalogic.Decode.Configuration {
	
	
	// Metadata.xml XPath class reference: path="/api/package[@name='com.datalogic.decode.configuration']/class[@name='Discrete25']"
	[global::Android.Runtime.Register ("com/datalogic/decode/configuration/Discrete25", DoNotGenerateAcw=true)]
	public class Discrete25 : global::Com.Datalogic.Decode.Configuration.SymbologyLengths {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/datalogic/decode/configuration/Discrete25", typeof (Discrete25));
		/// <summary>
		/// This is the cached JNI class reference, owned by _members and not to be deleted by
		/// callers.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Inherited accessors use whatever cache this returns, which binds them to this Java
			// class.
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			// The base binding code compares this value, together with ThresholdType, to decide
			// whether the instance is a managed subclass.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// This wraps a Java reference that already exists, and no new Java object is created.
		/// </summary>
		protected Discrete25 (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.datalogic.decode.configuration']/class[@name='Discrete25']/constructor[@name='Discrete25' and count(parameter)=1 and parameter[1][@type='com.datalogic.device.configuration.PropertyGetter']]"
		[Register (".ctor", "(Lcom/datalogic/device/configuration/PropertyGetter;)V", "")]
		public unsafe Discrete25 (global::Com.Datalogic.Device.Configuration.IPropertyGetter p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The early return skips creation when the runtime has already bound this peer to a
			// Java object.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null p0 becomes a Java null; an IPropertyGetter that is not a Java.Lang.Object
				// makes the cast throw InvalidCastException.
				__args [0] = new JniArgumentValue (p0 is null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/datalogic/device/configuration/PropertyGetter;)V", GetType (), __args);
				// Binding the handle before FinishCreateInstance lets the Java constructor call
				// back into this peer.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/datalogic/device/configuration/PropertyGetter;)V", this, __args);
			} finally {
				// Only p0's handle was copied, so p0 is kept alive until the JNI constructor call
				// has finished.
				global::System.GC.KeepAlive (p0);
			}
		}

	}
}

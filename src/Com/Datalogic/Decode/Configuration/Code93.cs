/*
 * Binds a Java symbology configuration class that adds no fields of its own, so it only supplies
 * the class-specific JNI cache, the runtime hooks and the two constructors. All property access
 * comes from SymbologyLengths and its bases, which reach the Java object through the
 * JniPeerMembers returned here.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Datalogic.Decode.Configuration {
	
	
	// Metadata.xml XPath class reference: path="/api/package[@name='com.datalogic.decode.configuration']/class[@name='Code93']"
	[global::Android.Runtime.Register ("com/datalogic/decode/configuration/Code93", DoNotGenerateAcw=true)]
	public class Code93 : global::Com.Datalogic.Decode.Configuration.SymbologyLengths {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/datalogic/decode/configuration/Code93", typeof (Code93));
		/// <summary>
		/// This is the JNI class handle for this type, taken from the shared cache, and it must not
		/// be deleted by callers.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// The base class's field and method lookups use this cache, which is how inherited
			// accessors end up acting on this Java class.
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
		/// This wraps a Java reference that already exists; the transfer value decides whether the
		/// peer takes ownership of it.
		/// </summary>
		protected Code93 (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.datalogic.decode.configuration']/class[@name='Code93']/constructor[@name='Code93' and count(parameter)=1 and parameter[1][@type='com.datalogic.device.configuration.PropertyGetter']]"
		[Register (".ctor", "(Lcom/datalogic/device/configuration/PropertyGetter;)V", "")]
		public unsafe Code93 (global::Com.Datalogic.Device.Configuration.IPropertyGetter p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null p0 becomes a Java null argument, while a non-null one must be a
				// Java.Lang.Object, or the cast throws.
				__args [0] = new JniArgumentValue (p0 is null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// The Java object is allocated first and the handle is bound next; only then does
				// FinishCreateInstance run the constructor, so callbacks made during construction
				// reach this peer.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/datalogic/device/configuration/PropertyGetter;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/datalogic/device/configuration/PropertyGetter;)V", this, __args);
			} finally {
				// This keeps p0 reachable until the Java constructor has used its handle.
				global::System.GC.KeepAlive (p0);
			}
		}

	}
}

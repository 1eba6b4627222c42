/*
 * Binds a Java symbology configuration class that declares no fields of its own. What it adds is
 * the per-class JNI member cache, the hooks the runtime uses to tell wrappers from subclasses, and
 * the two construction paths. Its properties are inherited from SymbologyLengths.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Datalogic.Decode.Configuration {
	
	
	// Metadata.xml XPath class reference: path="/api/package[@name='com.datalogic.decode.configuration']/class[@name='Datamatrix']"
	[global::Android.Runtime.Register ("com/datalogic/decode/configuration/Datamatrix", DoNotGenerateAcw=true)]
	public class Datamatrix : global::Com.Datalogic.Decode.Configuration.SymbologyLengths {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/datalogic/decode/configuration/Datamatrix", typeof (Datamatrix));
		/// <summary>
		/// Exposes the cached JNI class reference for use inside this assembly; it is owned by
		/// _members.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Overriding this sends the inherited member lookups through this class's cache and
			// not the base class's.
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			// This is the Java class counterpart of ThresholdType, used by the base binding code
			// to detect managed subclasses.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// This wraps an existing Java object rather than creating one, and ownership of the
		/// reference follows the transfer value.
		/// </summary>
		protected Datamatrix (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.datalogic.decode.configuration']/class[@name='Datamatrix']/constructor[@name='Datamatrix' and count(parameter)=1 and parameter[1][@type='com.datalogic.device.configuration.PropertyGetter']]"
		[Register (".ctor", "(Lcom/datalogic/device/configuration/PropertyGetter;)V", "")]
		public unsafe Datamatrix (global::Com.Datalogic.Device.Configuration.IPropertyGetter p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The early return covers a peer that the runtime has already bound to a Java object,
			// and it prevents a second Java instance.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The single argument slot holds p0's handle, or a Java null when p0 is null; any
				// IPropertyGetter that is not a Java.Lang.Object makes the cast throw.
				__args [0] = new JniArgumentValue (p0 is null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/datalogic/device/configuration/PropertyGetter;)V", GetType (), __args);
				// The handle is set between allocation and the Java constructor call, so the Java
				// object is reachable from managed code while its constructor runs.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/datalogic/device/configuration/PropertyGetter;)V", this, __args);
			} finally {
				// p0 must outlive the JNI call, because only its raw handle was copied.
				global::System.GC.KeepAlive (p0);
			}
		}

	}
}

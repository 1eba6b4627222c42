/*
 * Wraps a Java object that implements android.content.pm.IPackageInstallObserver so managed code
 * can call it, and supplies static n_ callbacks through which Java calls reach a managed
 * implementation. The constructor checks the handle against the interface class, then keeps a
 * global reference to the object's own runtime class in class_ref. Outbound calls look up their
 * method IDs against class_ref on first use, pack arguments into a stack array and call through
 * Handle. Dispose releases class_ref before the base object is disposed.
 */
#pragma warning disable 1591

namespace Android.Content.PM {
	// Metadata.xml XPath interface reference: path="/api/package[@name='android.content.pm']/interface[@name='IPackageInstallObserver']"
	[global::Android.Runtime.Register ("android/content/pm/IPackageInstallObserver", DoNotGenerateAcw=true)]
	internal class IPackageInstallObserverInvoker : global::Java.Lang.Object, global::Android.Content.PM.IPackageInstallObserver {
		/// <summary>
		/// Global reference to the wrapped object's concrete Java class, not the interface. It is
		/// set once in the constructor, zeroed in Dispose, and used for every GetMethodID lookup.
		/// </summary>
		global::System.IntPtr class_ref;

		/// <summary>
		/// Class handle of the interface itself, shared by all instances through the static
		/// _members; Validate tests handles against it.
		/// </summary>
		static global::System.IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.IntPtr ThresholdClass {
			get { return class_ref; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		public static global::Android.Content.PM.IPackageInstallObserver? GetObject (global::System.IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Android.Content.PM.IPackageInstallObserver> (handle, transfer);
		}

		/// <summary>
		/// Runs inside the constructor initializer, so a handle of the wrong Java type throws
		/// InvalidCastException before the base constructor takes ownership of it. The message
		/// names the object's actual Java class.
		/// </summary>
		static global::System.IntPtr Validate (global::System.IntPtr handle)
		{
			if (!global::Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref)) {
				throw new global::System.InvalidCastException (string.Format (
						"Unable to convert instance of type '{0}' to type '{1}'.",
						global::Android.Runtime.JNIEnv.GetClassNameFromInstance (handle),
						"android.content.pm.IPackageInstallObserver"));
			}
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Guarded and then zeroed so that a repeated Dispose does not delete the same global
			// reference twice.
			if (class_ref != global::System.IntPtr.Zero) {
				global::Android.Runtime.JNIEnv.DeleteGlobalRef (class_ref);
			}
			class_ref = global::System.IntPtr.Zero;

			base.Dispose (disposing);
		}

		public IPackageInstallObserverInvoker (global::System.IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass yields a local reference, valid only for the current JNI frame, so it
			// is promoted to a global one and the local one is freed straight away.
			var class_local_ref = global::Android.Runtime.JNIEnv.GetObjectClass (Handle);
			class_ref = global::Android.Runtime.JNIEnv.NewGlobalRef (class_local_ref);
			global::Android.Runtime.JNIEnv.DeleteLocalRef (class_local_ref);
		}

		/// <summary>
		/// Builds the native-callable delegate once and caches it in a static field. The cast picks
		/// _JniMarshal_PPLI_V, whose env, this, object and int parameters match the descriptor
		/// (Ljava/lang/String;I)V.
		/// </summary>
		private static global::System.Delegate GetPackageInstalled_Ljava_lang_String_IHandler ()
		{
			if (cb_packageInstalled_Ljava_lang_String_I == null)
				cb_packageInstalled_Ljava_lang_String_I = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::_JniMarshal_PPLI_V) n_PackageInstalled_Ljava_lang_String_I);
			return cb_packageInstalled_Ljava_lang_String_I;
		}

		static void n_PackageInstalled_Ljava_lang_String_I (global::System.IntPtr jnienv, global::System.IntPtr native__this, global::System.IntPtr native_p0, int p1)
		{
			// DoNotTransfer because the incoming references belong to the JNI caller and must not
			// be freed here.
			global::Android.Content.PM.IPackageInstallObserver __this = global::Java.Lang.Object.GetObject<global::Android.Content.PM.IPackageInstallObserver> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			string? p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.PackageInstalled (p0, p1);
		}

		static global::System.Delegate? cb_packageInstalled_Ljava_lang_String_I;

		/// <summary>
		/// Per-instance cache of the packageInstalled method ID; zero means it has not been looked
		/// up yet.
		/// </summary>
		global::System.IntPtr id_packageInstalled_Ljava_lang_String_I;
		public unsafe void PackageInstalled (string? p0, int p1)
		{
			if (id_packageInstalled_Ljava_lang_String_I == global::System.IntPtr.Zero)
				id_packageInstalled_Ljava_lang_String_I = global::Android.Runtime.JNIEnv.GetMethodID (class_ref, "packageInstalled", "(Ljava/lang/String;I)V");
			global::System.IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			// Slot order follows the descriptor: index 0 is the string reference, index 1 the int.
			global::Android.Runtime.JValue* __args = stackalloc global::Android.Runtime.JValue [2];
			__args [0] = new global::Android.Runtime.JValue (native_p0);
			__args [1] = new global::Android.Runtime.JValue (p1);
			global::Android.Runtime.JNIEnv.CallVoidMethod (Handle, id_packageInstalled_Ljava_lang_String_I, __args);
			global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='android.content.pm']/interface[@name='IPackageInstallObserver']/method[@name='asBinder' and count(parameter)=0]"
		private static global::System.Delegate GetAsBinderHandler ()
		{
			if (cb_asBinder == null)
				cb_asBinder = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::_JniMarshal_PP_L) n_AsBinder);
			return cb_asBinder;
		}

		/// <summary>
		/// The managed IBinder result is turned back into a local JNI reference, which is what Java
		/// receives as the return value.
		/// </summary>
		static global::System.IntPtr n_AsBinder (global::System.IntPtr jnienv, global::System.IntPtr native__this)
		{
			global::Android.Content.PM.IPackageInstallObserver __this = global::Java.Lang.Object.GetObject<global::Android.Content.PM.IPackageInstallObserver> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.AsBinder ());
		}

		static global::System.Delegate? cb_asBinder;
		global::System.IntPtr id_asBinder;
		// Metadata.xml XPath method reference: path="/api/package[@name='android.content.pm']/interface[@name='IPackageInstallObserver']/method[@name='asBinder' and count(parameter)=0]"
		public unsafe global::Android.OS.IBinder AsBinder ()
		{
			if (id_asBinder == global::System.IntPtr.Zero)
				id_asBinder = global::Android.Runtime.JNIEnv.GetMethodID (class_ref, "asBinder", "()Landroid/os/IBinder;");
			// CallObjectMethod returns a local reference. TransferLocalRef hands it to GetObject,
			// which takes over its ownership while building the managed IBinder.
			return global::Java.Lang.Object.GetObject<global::Android.OS.IBinder> (global::Android.Runtime.JNIEnv.CallObjectMethod (Handle, id_asBinder), global::Android.Runtime.JniHandleOwnership.TransferLocalRef)!;
		}

		/// <summary>
		/// Keyed by the interface's JNI name and this type; it backs JniPeerMembers, ThresholdType
		/// and java_class_ref.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("android/content/pm/IPackageInstallObserver", typeof (IPackageInstallObserverInvoker));
	}
}

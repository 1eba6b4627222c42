/*
 * Gives the abstract PackageInstallObserverStub a concrete type that can wrap an existing Java
 * IPackageInstallObserver$Stub object. Its only behaviour is PackageInstalled, which forwards to
 * the Java method through _members, keyed by the $Stub class name.
 */
#pragma warning disable 1591

namespace Android.Content.PM {
	/// <java-name>android/content/pm/IPackageInstallObserver$Stub</java-name>
	[global::Android.Runtime.Register ("android/content/pm/IPackageInstallObserver$Stub", DoNotGenerateAcw=true)]
	internal class PackageInstallObserverStubInvoker : global::Android.Content.PM.PackageInstallObserverStub {

		/// <summary>
		/// No type check happens here: the handle and ownership flag pass straight to the base
		/// constructor.
		/// </summary>
		public PackageInstallObserverStubInvoker (global::System.IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (handle, transfer)
		{
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		[global::Android.Runtime.Register ("packageInstalled", "(Ljava/lang/String;I)V", "GetPackageInstalled_Ljava_lang_String_IHandler")]
		public override unsafe void PackageInstalled (string? p0, int p1)
		{
			// Created before the try so the finally block can always free this local reference,
			// even if the Java call throws.
			global::System.IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_p0);
				__args [1] = new global::Java.Interop.JniArgumentValue (p1);
				// Dispatched by the combined name and descriptor key. Arguments sit in descriptor
				// order, string reference first and int second.
				_members.InstanceMethods.InvokeAbstractVoidMethod ("packageInstalled.(Ljava/lang/String;I)V", this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("android/content/pm/IPackageInstallObserver$Stub", typeof (PackageInstallObserverStubInvoker));
	}
}

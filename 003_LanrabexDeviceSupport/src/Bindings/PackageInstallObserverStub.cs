// Binding of the device's android.content.pm.IPackageInstallObserver$Stub (the half 004_Com lacks): the base a package-install callback derives from.
using System;
using Android.OS;
using Android.Runtime;

namespace Android.Content.PM
{
	[Register("android/content/pm/IPackageInstallObserver$Stub", DoNotGenerateAcw = true)]
	public abstract class PackageInstallObserverStub : Binder, IPackageInstallObserver
	{
		protected PackageInstallObserverStub() { }
		protected PackageInstallObserverStub(IntPtr javaReference, JniHandleOwnership transfer) { if (javaReference != IntPtr.Zero) SetHandle(javaReference, transfer); }
		public abstract void PackageInstalled(string p0, int p1);
		public IBinder AsBinder() => this;
	}
}

// Stand-in for the binding of android.content.pm.IPackageInstallObserver$Stub (the base of 004_Com's stub invoker).
using System;

namespace Android.Content.PM
{
	[Android.Runtime.Register("android/content/pm/IPackageInstallObserver$Stub", DoNotGenerateAcw = true)]
	public abstract class PackageInstallObserverStub : Android.OS.Binder
	{
		protected PackageInstallObserverStub() { }
		protected PackageInstallObserverStub(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }
		public abstract void PackageInstalled(string p0, int p1);
		public virtual Android.OS.IBinder AsBinder() => this;
	}
}

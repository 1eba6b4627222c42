/*
 * Binds a Java binder interface whose one callback reports the outcome of a package installation.
 */
using Android.OS;
using Android.Runtime;
namespace Android.Content.PM;

[Register("android/content/pm/IPackageInstallObserver", "", "Android.Content.PM.IPackageInstallObserverInvoker")]
public interface IPackageInstallObserver : IJavaObject, IInterface {
	/// <summary>
	/// Java calls reach this method through the handler on the invoker type named in the attribute.
	/// </summary>
	[Register("packageInstalled", "(Ljava/lang/String;I)V", "GetPackageInstalled_Ljava_lang_String_IHandler:Android.Content.PM.IPackageInstallObserverInvoker, Lanrabex.DeviceSupport.Bindings")]
	void PackageInstalled (string? packageName, int returnCode);
}

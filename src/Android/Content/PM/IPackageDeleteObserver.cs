/*
 * Binds a Java binder interface whose one callback reports the outcome of a package deletion.
 */
using Android.OS;
using Android.Runtime;
namespace Android.Content.PM;

[Register("android/content/pm/IPackageDeleteObserver", "", "Android.Content.PM.IPackageDeleteObserverInvoker")]
public interface IPackageDeleteObserver : IJavaObject, IInterface {
	/// <summary>
	/// The package name may be null, and the int carries the result code.
	/// </summary>
	[Register("packageDeleted", "(Ljava/lang/String;I)V", "GetPackageDeleted_Ljava_lang_String_IHandler:Android.Content.PM.IPackageDeleteObserverInvoker, Lanrabex.DeviceSupport.Bindings")]
	void PackageDeleted (string? packageName, int returnCode);
}

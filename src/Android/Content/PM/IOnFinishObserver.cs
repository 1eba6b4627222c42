/*
 * Binds a Java callback interface so managed code receives package deletion and installation
 * results, each delivered as a nullable package name plus an integer return code.
 */
using Android.Runtime;
namespace Android.Content.PM;

[Register("android/content/pm/OnFinishObserver", "", "Android.Content.PM.IOnFinishObserverInvoker")]
public interface IOnFinishObserver : IJavaObject {
	/// <summary>
	/// The JNI signature takes a String and an int and returns void.
	/// </summary>
	[Register("packageDeleted", "(Ljava/lang/String;I)V", "GetPackageDeleted_Ljava_lang_String_IHandler:Android.Content.PM.IOnFinishObserverInvoker, Lanrabex.DeviceSupport.Bindings")]
	void PackageDeleted (string? packageName, int returnCode);
	[Register("packageInstalled", "(Ljava/lang/String;I)V", "GetPackageInstalled_Ljava_lang_String_IHandler:Android.Content.PM.IOnFinishObserverInvoker, Lanrabex.DeviceSupport.Bindings")]
	void PackageInstalled (string? packageName, int returnCode);
}

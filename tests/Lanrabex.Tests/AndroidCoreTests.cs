/*
 * Exercises the Java binding layer without a device. JavaVM.RegisterClass installs a callback that
 * answers calls by member name plus JNI signature. The bound wrappers (SuspendTimeout,
 * IPackageInstallObserver) must reach those callbacks and return the same managed peer for the
 * same Java object. A further test points the resource loader at the app's Resources folder and
 * checks that a converter reads its text from the string resources.
 */
using System.Collections.Generic;
using System.IO;
using Android.Content.PM;
using Com.Datalogic.Device.Power;
using Java.Interop;
using Xunit;

namespace Lanrabex.Tests
{
	public class AndroidCoreTests
	{
		/// <summary>
		/// A plain object that the registered callbacks return as the Java instance; its Seconds
		/// field answers toSeconds.
		/// </summary>
		sealed class JavaTimeout { public int Seconds; }

		[Fact]
		public void BoundCallsReachTheStandInJavaClassAndPeersKeepTheirIdentity()
		{
			var five = new JavaTimeout { Seconds = 300 };
			// Both the MINUTES_5 field and fromSeconds(300) yield the same object, any other
			// seconds value yields null, and an unknown member throws.
			JavaVM.RegisterClass("com/datalogic/device/power/SuspendTimeout", (self, id, args) => id switch
			{
				"MINUTES_5.Lcom/datalogic/device/power/SuspendTimeout;" => five,
				"fromSeconds.(I)Lcom/datalogic/device/power/SuspendTimeout;" => (int)args[0] == 300 ? five : null,
				"toSeconds.()I" => ((JavaTimeout)self).Seconds,
				_ => throw new Java.Lang.UnsupportedOperationException(id),
			});

			var fromSeconds = SuspendTimeout.FromSeconds(300);

			// Assert.Same passes only if one Java object maps to one managed wrapper, whichever
			// call produced it.
			Assert.Same(SuspendTimeout.Minutes5, fromSeconds);
			Assert.Equal(300, fromSeconds.ToSeconds());
			Assert.Null(SuspendTimeout.FromSeconds(7));
		}

		[Fact]
		public void DownloadSizeTextComesFromTheAppStringResources()
		{
			var root = new DirectoryInfo(System.AppContext.BaseDirectory);
			// Walks up from the test's base directory until a parent holds a Resources folder.
			while (!Directory.Exists(Path.Combine(root.FullName, "Resources")))
				root = root.Parent;
			Android.App.HostSettings.ResourceFolder = Path.Combine(root.FullName, "Resources");
			Android.App.HostSettings.ResourceDesignerType = typeof(Lanrabex.Browser.Resource);

			var text = new Lanrabex.UI.Xaml.Converters.BytesToDownloadSizeConverter().Convert(1500L);

			// For 1500 bytes the converter must produce the string resource's text with 1 as the
			// size.
			Assert.Equal("Size in kb: 1", text);
		}

		[Fact]
		public void InterfaceCallsOnAJavaObjectGoThroughTheInvoker()
		{
			var calls = new List<(string, int)>();
			JavaVM.RegisterClass("test/InstallObserver", (self, id, args) =>
			{
				Assert.Equal("packageInstalled.(Ljava/lang/String;I)V", id);
				calls.Add(((string)args[0], (int)args[1]));
				return null;
			});
			// Wraps a plain object under the class name registered above. GetObject with
			// DoNotTransfer then gives an interface wrapper whose PackageInstalled call reaches
			// the callback with the (String, int) signature.
			var handle = JavaVM.ToHandle(new object(), "test/InstallObserver");

			var observer = Java.Lang.Object.GetObject<IPackageInstallObserver>(handle, Android.Runtime.JniHandleOwnership.DoNotTransfer);
			observer.PackageInstalled("com.example", 1);

			Assert.Equal(new[] { ("com.example", 1) }, calls);
		}
	}
}

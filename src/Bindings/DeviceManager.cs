// Binding of the Urovo android.device.DeviceManager (the half 004_Com lacks): its Java class, constructors and the callback slots of the bound methods.
using System;
using Android.Runtime;
using Java.Interop;

namespace Android.Device
{
	[Register("android/device/DeviceManager", DoNotGenerateAcw = true)]
	public partial class DeviceManager
	{
		/// <summary>
		/// Maps the Java class to this managed type; every constructor and method call below looks
		/// up its JNI method through these members.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers("android/device/DeviceManager", typeof(DeviceManager));

		public override JniPeerMembers JniPeerMembers => _members;
		/// <summary>
		/// The runtime compares these with the object's actual class to tell whether it is exactly
		/// this type or a managed subclass.
		/// </summary>
		protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;
		protected override Type ThresholdType => _members.ManagedPeerType;

		/// <summary>
		/// Wraps a Java object that already exists; transfer says whether this peer takes over the
		/// reference.
		/// </summary>
		protected DeviceManager(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

		[Register(".ctor", "()V", "")]
		public unsafe DeviceManager() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle is already set when the Java side created this object first, so a second
			// Java instance must not be made.
			if (Handle != IntPtr.Zero)
				return;
			// Creates the Java object, hands its local reference to this peer, then runs the Java
			// constructor. The order is required because the finishing call needs the handle.
			var reference = _members.InstanceMethods.StartCreateInstance("()V", GetType(), null);
			SetHandle(reference.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance("()V", this, null);
		}

		/// <summary>
		/// Entry point for calls from Java: finds the managed peer of the handle without taking
		/// ownership and forwards to the method, which may be overridden.
		/// </summary>
		static void n_SetProximityScanEnabled_Z(IntPtr jnienv, IntPtr native__this, bool p0)
			=> Java.Lang.Object.GetObject<DeviceManager>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).SetProximityScanEnabled(p0);

		[Register("setProximityScanEnabled", "(Z)V", "GetSetProximityScanEnabled_ZHandler")]
		public virtual unsafe void SetProximityScanEnabled(bool p0)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue[1];
			__args[0] = new JniArgumentValue(p0);
			// The key is the Java name plus its signature: one boolean argument and a void result.
			_members.InstanceMethods.InvokeVirtualVoidMethod("setProximityScanEnabled.(Z)V", this, __args);
		}

		static Delegate cb_setAPN_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ILjava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_IILjava_lang_String_Ljava_lang_String_ILjava_lang_String_Z;
		static Delegate cb_setAirplaneMode_Z;
		static Delegate cb_setAllowInstallApps_Ljava_lang_String_II;
		static Delegate cb_setApplicationEnabledSetting_Ljava_lang_String_Z;
		static Delegate cb_setAutoRunningApp_Landroid_content_ComponentName_I;
		static Delegate cb_setCurrentTime_J;
		static Delegate cb_setDefaultLauncher_Landroid_content_ComponentName_;
		static Delegate cb_setDeviceOwner_Landroid_content_ComponentName_;
		static Delegate cb_setHideApplicationIcon_Ljava_lang_String_I;
		static Delegate cb_setLocationEnabled_Z;
		static Delegate cb_setLockScreenEnabled_Z;
		static Delegate cb_setLockSreenNon;
		static Delegate cb_setLockTaskModePassword_Ljava_lang_String_;
		static Delegate cb_setLockTaskMode_Ljava_lang_String_Z;
		static Delegate cb_setPackageInstaller_Ljava_lang_String_I;
		static Delegate cb_setProximityScanEnabled_Z;
	}
}

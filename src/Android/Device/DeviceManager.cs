/*
 * Binds a Java device-management class to C#, so managed code can call its Java methods and Java
 * can call back into managed overrides. Each Java method has three members here: a handler getter,
 * a static `n_` callback and a public virtual wrapper. The `Register` attribute on the wrapper
 * names the handler getter. The getter lazily creates and caches a delegate around the `n_`
 * callback, which Java invokes to reach the managed peer's virtual method. The wrapper goes the
 * other way: it packs arguments into a `JniArgumentValue` array and invokes the Java method by its
 * name and JNI signature. Java strings are created as local references and deleted in `finally`,
 * and object arguments are passed by handle and kept alive until the call returns.
 */
using System;
using System.Text;

using Android.Runtime;
using Java.Interop;

namespace Android.Device {
	public partial class DeviceManager : global::Java.Lang.Object {

		/// <summary>
		/// Returns the delegate Java uses to reach `n_SetAPN...`, creating it on first use and
		/// caching it in a static field so later lookups reuse the same instance. The
		/// `_JniMarshal_` type name encodes the native shape. `PP` stands for the JNI environment
		/// and `this` pointers. The letters after that follow the 18 parameters in order, with `L`
		/// for an object, `I` for an int and `Z` for a boolean. The part after the final underscore
		/// is the return type, here `Z` for boolean.
		/// </summary>
		static Delegate GetSetAPN_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ILjava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_IILjava_lang_String_Ljava_lang_String_ILjava_lang_String_ZHandler ()
		{
			// The null check makes creation lazy, so `JNINativeWrapper.CreateDelegate` runs only
			// while the cached field is still empty.
			if (cb_setAPN_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ILjava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_IILjava_lang_String_Ljava_lang_String_ILjava_lang_String_Z == null)
				cb_setAPN_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ILjava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_IILjava_lang_String_Ljava_lang_String_ILjava_lang_String_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLLILLLLLLLIILLILZ_Z) n_SetAPN_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ILjava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_IILjava_lang_String_Ljava_lang_String_ILjava_lang_String_Z);
			return cb_setAPN_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ILjava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_IILjava_lang_String_Ljava_lang_String_ILjava_lang_String_Z;
		}

		/// <summary>
		/// Entry point for calls arriving from Java. The 13 `IntPtr` string arguments and the five
		/// value arguments keep the same positions as in the JNI signature, so `p3`, `p11`, `p12`
		/// and `p15` are ints and `p17` is a boolean. The callback converts each argument to its
		/// managed form and forwards the call to the virtual `SetAPN`. An override in a managed
		/// subclass therefore runs when Java calls this method.
		/// </summary>
		static bool n_SetAPN_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ILjava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_IILjava_lang_String_Ljava_lang_String_ILjava_lang_String_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2, int p3, IntPtr native_p4, IntPtr native_p5, IntPtr native_p6, IntPtr native_p7, IntPtr native_p8, IntPtr native_p9, IntPtr native_p10, int p11, int p12, IntPtr native_p13, IntPtr native_p14, int p15, IntPtr native_p16, bool p17)
		{
			// `DoNotTransfer` looks up the managed peer for the incoming `this` handle without
			// taking ownership of the reference, because Java still holds it.
			global::Android.Device.DeviceManager __this = global::Java.Lang.Object.GetObject<global::Android.Device.DeviceManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Each Java string is read into a .NET string, again without taking ownership. The `!`
			// only silences the nullable warning and adds no runtime check.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer)!;
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer)!;
			string p2 = JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer)!;
			string p4 = JNIEnv.GetString (native_p4, JniHandleOwnership.DoNotTransfer)!;
			string p5 = JNIEnv.GetString (native_p5, JniHandleOwnership.DoNotTransfer)!;
			string p6 = JNIEnv.GetString (native_p6, JniHandleOwnership.DoNotTransfer)!;
			string p7 = JNIEnv.GetString (native_p7, JniHandleOwnership.DoNotTransfer)!;
			string p8 = JNIEnv.GetString (native_p8, JniHandleOwnership.DoNotTransfer)!;
			string p9 = JNIEnv.GetString (native_p9, JniHandleOwnership.DoNotTransfer)!;
			string p10 = JNIEnv.GetString (native_p10, JniHandleOwnership.DoNotTransfer)!;
			string p13 = JNIEnv.GetString (native_p13, JniHandleOwnership.DoNotTransfer)!;
			string p14 = JNIEnv.GetString (native_p14, JniHandleOwnership.DoNotTransfer)!;
			string p16 = JNIEnv.GetString (native_p16, JniHandleOwnership.DoNotTransfer)!;
			// The call is virtual, so it dispatches to the most derived managed override, and its
			// boolean result goes straight back to Java.
			bool __ret = __this.SetAPN (p0, p1, p2, p3, p4, p5, p6, p7, p8, p9, p10, p11, p12, p13, p14, p15, p16, p17);
			return __ret;
		}

		/// <summary>
		/// The attribute ties this method to the Java name `setAPN` and its JNI descriptor, and
		/// names the handler getter above as its connector. The descriptor, the `n_` parameter list
		/// and the argument array below must all list parameters in the same order.
		/// </summary>
		[Register ("setAPN", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;ILjava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;IILjava/lang/String;Ljava/lang/String;ILjava/lang/String;Z)Z", "GetSetAPN_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ILjava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_IILjava_lang_String_Ljava_lang_String_ILjava_lang_String_ZHandler")]
		public virtual unsafe bool SetAPN (string p0, string p1, string p2, int p3, string p4, string p5, string p6, string p7, string p8, string p9, string p10, int p11, int p12, string p13, string p14, int p15, string p16, bool p17)
		{
			// `NewString` creates a Java string for each of the 13 string parameters. These are
			// local references, so each one is released in the `finally` block.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			IntPtr native_p2 = JNIEnv.NewString (p2);
			IntPtr native_p4 = JNIEnv.NewString (p4);
			IntPtr native_p5 = JNIEnv.NewString (p5);
			IntPtr native_p6 = JNIEnv.NewString (p6);
			IntPtr native_p7 = JNIEnv.NewString (p7);
			IntPtr native_p8 = JNIEnv.NewString (p8);
			IntPtr native_p9 = JNIEnv.NewString (p9);
			IntPtr native_p10 = JNIEnv.NewString (p10);
			IntPtr native_p13 = JNIEnv.NewString (p13);
			IntPtr native_p14 = JNIEnv.NewString (p14);
			IntPtr native_p16 = JNIEnv.NewString (p16);
			try {
				// There are 18 slots, one per Java parameter: 13 strings plus four ints (`p3`,
				// `p11`, `p12`, `p15`) plus one boolean (`p17`). The slots are on the stack, so
				// nothing has to be freed. An index that does not match the descriptor position
				// would send a value to the wrong Java parameter.
				JniArgumentValue* __args = stackalloc JniArgumentValue [18];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (native_p1);
				__args [2] = new JniArgumentValue (native_p2);
				// Int and boolean values go into their slots directly, with no reference to create
				// or release.
				__args [3] = new JniArgumentValue (p3);
				__args [4] = new JniArgumentValue (native_p4);
				__args [5] = new JniArgumentValue (native_p5);
				__args [6] = new JniArgumentValue (native_p6);
				__args [7] = new JniArgumentValue (native_p7);
				__args [8] = new JniArgumentValue (native_p8);
				__args [9] = new JniArgumentValue (native_p9);
				__args [10] = new JniArgumentValue (native_p10);
				__args [11] = new JniArgumentValue (p11);
				__args [12] = new JniArgumentValue (p12);
				__args [13] = new JniArgumentValue (native_p13);
				__args [14] = new JniArgumentValue (native_p14);
				__args [15] = new JniArgumentValue (p15);
				__args [16] = new JniArgumentValue (native_p16);
				__args [17] = new JniArgumentValue (p17);
				// The string is the Java method name, a dot, then the JNI descriptor, and it is
				// used to resolve the Java method to call. The descriptor's trailing `Z` makes
				// this the boolean-returning invoke.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("setAPN.(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;ILjava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;IILjava/lang/String;Ljava/lang/String;ILjava/lang/String;Z)Z", this, __args);
				return __rm;
			} finally {
				// Local references are deleted on both success and exception, so repeated calls do
				// not leave Java strings in the thread's local reference table.
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
				JNIEnv.DeleteLocalRef (native_p2);
				JNIEnv.DeleteLocalRef (native_p4);
				JNIEnv.DeleteLocalRef (native_p5);
				JNIEnv.DeleteLocalRef (native_p6);
				JNIEnv.DeleteLocalRef (native_p7);
				JNIEnv.DeleteLocalRef (native_p8);
				JNIEnv.DeleteLocalRef (native_p9);
				JNIEnv.DeleteLocalRef (native_p10);
				JNIEnv.DeleteLocalRef (native_p13);
				JNIEnv.DeleteLocalRef (native_p14);
				JNIEnv.DeleteLocalRef (native_p16);
			}
		}

		/// <summary>
		/// Cached connector for `setAirplaneMode`. `_JniMarshal_PPZ_V` describes one boolean
		/// parameter and no return value.
		/// </summary>
		static Delegate GetSetAirplaneMode_ZHandler ()
		{
			if (cb_setAirplaneMode_Z == null)
				cb_setAirplaneMode_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetAirplaneMode_Z);
			return cb_setAirplaneMode_Z;
		}

		/// <summary>
		/// Java-to-managed callback: resolves the peer and passes the boolean through unchanged,
		/// since value types need no conversion.
		/// </summary>
		static void n_SetAirplaneMode_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Android.Device.DeviceManager __this = global::Java.Lang.Object.GetObject<global::Android.Device.DeviceManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.SetAirplaneMode (p0);
		}

		[Register ("setAirplaneMode", "(Z)V", "GetSetAirplaneMode_ZHandler")]
		public virtual unsafe void SetAirplaneMode (bool p0)
		{
			// A single boolean needs no reference cleanup, so this wrapper has no `try`/`finally`.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			_members.InstanceMethods.InvokeVirtualVoidMethod ("setAirplaneMode.(Z)V", this, __args);
		}

		/// <summary>
		/// Cached connector for `setAllowInstallApps`, whose descriptor `(Ljava/lang/String;II)V`
		/// means one string, two ints and a void return.
		/// </summary>
		static Delegate GetSetAllowInstallApps_Ljava_lang_String_IIHandler ()
		{
			if (cb_setAllowInstallApps_Ljava_lang_String_II == null)
				cb_setAllowInstallApps_Ljava_lang_String_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLII_V) n_SetAllowInstallApps_Ljava_lang_String_II);
			return cb_setAllowInstallApps_Ljava_lang_String_II;
		}

		/// <summary>
		/// Converts the string handle to a .NET string, then forwards it with both ints to the
		/// virtual method.
		/// </summary>
		static void n_SetAllowInstallApps_Ljava_lang_String_II (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, int p2)
		{
			global::Android.Device.DeviceManager __this = global::Java.Lang.Object.GetObject<global::Android.Device.DeviceManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.SetAllowInstallApps (p0, p1, p2);
		}

		[Register ("setAllowInstallApps", "(Ljava/lang/String;II)V", "GetSetAllowInstallApps_Ljava_lang_String_IIHandler")]
		public virtual unsafe void SetAllowInstallApps (string p0, int p1, int p2)
		{
			// The Java string is created before the `try` block and released in `finally`,
			// whichever way the Java call ends.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (p1);
				__args [2] = new JniArgumentValue (p2);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setAllowInstallApps.(Ljava/lang/String;II)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Cached connector for `setApplicationEnabledSetting`, which takes a string and a boolean
		/// and returns nothing.
		/// </summary>
		static Delegate GetSetApplicationEnabledSetting_Ljava_lang_String_ZHandler ()
		{
			if (cb_setApplicationEnabledSetting_Ljava_lang_String_Z == null)
				cb_setApplicationEnabledSetting_Ljava_lang_String_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLZ_V) n_SetApplicationEnabledSetting_Ljava_lang_String_Z);
			return cb_setApplicationEnabledSetting_Ljava_lang_String_Z;
		}

		/// <summary>
		/// Resolves the peer and string, then calls the managed virtual method.
		/// </summary>
		static void n_SetApplicationEnabledSetting_Ljava_lang_String_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1)
		{
			global::Android.Device.DeviceManager __this = global::Java.Lang.Object.GetObject<global::Android.Device.DeviceManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.SetApplicationEnabledSetting (p0, p1);
		}

		[Register ("setApplicationEnabledSetting", "(Ljava/lang/String;Z)V", "GetSetApplicationEnabledSetting_Ljava_lang_String_ZHandler")]
		public virtual unsafe void SetApplicationEnabledSetting (string p0, bool p1)
		{
			// Same local-reference pattern as the other string wrappers: create, pass in slot 0,
			// delete in `finally`.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (p1);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setApplicationEnabledSetting.(Ljava/lang/String;Z)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Cached connector for `setAutoRunningApp`. Its first parameter is a `ComponentName`
		/// object rather than a string, which is why the marshal type starts `PPL`.
		/// </summary>
		static Delegate GetSetAutoRunningApp_Landroid_content_ComponentName_IHandler ()
		{
			if (cb_setAutoRunningApp_Landroid_content_ComponentName_I == null)
				cb_setAutoRunningApp_Landroid_content_ComponentName_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_V) n_SetAutoRunningApp_Landroid_content_ComponentName_I);
			return cb_setAutoRunningApp_Landroid_content_ComponentName_I;
		}

		/// <summary>
		/// An object argument goes through `GetObject` instead of `GetString`, which yields the
		/// managed wrapper for the Java object without taking ownership of the handle.
		/// </summary>
		static void n_SetAutoRunningApp_Landroid_content_ComponentName_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
		{
			global::Android.Device.DeviceManager __this = global::Java.Lang.Object.GetObject<global::Android.Device.DeviceManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.Content.ComponentName p0 = global::Java.Lang.Object.GetObject<global::Android.Content.ComponentName> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.SetAutoRunningApp (p0, p1);
		}

		[Register ("setAutoRunningApp", "(Landroid/content/ComponentName;I)V", "GetSetAutoRunningApp_Landroid_content_ComponentName_IHandler")]
		public virtual unsafe void SetAutoRunningApp (global::Android.Content.ComponentName? p0, int p1)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null `ComponentName` is sent to Java as a null reference (`IntPtr.Zero`).
				// Otherwise the wrapper's existing handle is passed.
				__args [0] = new JniArgumentValue (((object) p0) == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue (p1);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setAutoRunningApp.(Landroid/content/ComponentName;I)V", this, __args);
			} finally {
				// `GC.KeepAlive` keeps `p0` reachable until the Java call returns. Without it, the
				// managed wrapper could be collected while Java is still using its handle.
				GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Cached connector for `setCurrentTime`, which takes a Java `long` (`J`) and returns a
		/// boolean.
		/// </summary>
		static Delegate GetSetCurrentTime_JHandler ()
		{
			if (cb_setCurrentTime_J == null)
				cb_setCurrentTime_J = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPJ_Z) n_SetCurrentTime_J);
			return cb_setCurrentTime_J;
		}

		/// <summary>
		/// The `long` arrives as a plain 64-bit value and is passed through, and the method's
		/// result is returned to Java.
		/// </summary>
		static bool n_SetCurrentTime_J (IntPtr jnienv, IntPtr native__this, long p0)
		{
			global::Android.Device.DeviceManager __this = global::Java.Lang.Object.GetObject<global::Android.Device.DeviceManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			bool __ret = __this.SetCurrentTime (p0);
			return __ret;
		}

		[Register ("setCurrentTime", "(J)Z", "GetSetCurrentTime_JHandler")]
		public virtual unsafe bool SetCurrentTime (long p0)
		{
			// One stack slot holds the 64-bit value. With no references involved, no cleanup is
			// needed.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("setCurrentTime.(J)Z", this, __args);
			return __rm;
		}

		/// <summary>
		/// Cached connector for `setDefaultLauncher`: one object parameter and a boolean result
		/// (`_JniMarshal_PPL_Z`).
		/// </summary>
		static Delegate GetSetDefaultLauncher_Landroid_content_ComponentName_Handler ()
		{
			if (cb_setDefaultLauncher_Landroid_content_ComponentName_ == null)
				cb_setDefaultLauncher_Landroid_content_ComponentName_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_SetDefaultLauncher_Landroid_content_ComponentName_);
			return cb_setDefaultLauncher_Landroid_content_ComponentName_;
		}

		/// <summary>
		/// Wraps the incoming `ComponentName` handle and returns the managed method's boolean
		/// result to Java.
		/// </summary>
		static bool n_SetDefaultLauncher_Landroid_content_ComponentName_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Android.Device.DeviceManager __this = global::Java.Lang.Object.GetObject<global::Android.Device.DeviceManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.Content.ComponentName p0 = global::Java.Lang.Object.GetObject<global::Android.Content.ComponentName> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			bool __ret = __this.SetDefaultLauncher (p0);
			return __ret;
		}

		[Register ("setDefaultLauncher", "(Landroid/content/ComponentName;)Z", "GetSetDefaultLauncher_Landroid_content_ComponentName_Handler")]
		public virtual unsafe bool SetDefaultLauncher (global::Android.Content.ComponentName? p0)
		{
			// The `try` exists only for the `GC.KeepAlive` in `finally`. The result is returned
			// from inside the `try`, and `p0` is still kept alive past the call.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (((object) p0) == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("setDefaultLauncher.(Landroid/content/ComponentName;)Z", this, __args);
				return __rm;
			} finally {
				GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Cached connector for `setDeviceOwner`, which takes one `ComponentName` and returns void.
		/// </summary>
		static Delegate GetSetDeviceOwner_Landroid_content_ComponentName_Handler ()
		{
			if (cb_setDeviceOwner_Landroid_content_ComponentName_ == null)
				cb_setDeviceOwner_Landroid_content_ComponentName_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetDeviceOwner_Landroid_content_ComponentName_);
			return cb_setDeviceOwner_Landroid_content_ComponentName_;
		}

		/// <summary>
		/// Resolves both handles to managed objects and forwards the call.
		/// </summary>
		static void n_SetDeviceOwner_Landroid_content_ComponentName_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Android.Device.DeviceManager __this = global::Java.Lang.Object.GetObject<global::Android.Device.DeviceManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.Content.ComponentName p0 = global::Java.Lang.Object.GetObject<global::Android.Content.ComponentName> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.SetDeviceOwner (p0);
		}

		[Register ("setDeviceOwner", "(Landroid/content/ComponentName;)V", "GetSetDeviceOwner_Landroid_content_ComponentName_Handler")]
		public virtual unsafe void SetDeviceOwner (global::Android.Content.ComponentName? p0)
		{
			// Same object-passing rule as the other `ComponentName` wrappers: the handle or
			// `IntPtr.Zero` is passed, and the wrapper is kept alive until return.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (((object) p0) == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setDeviceOwner.(Landroid/content/ComponentName;)V", this, __args);
			} finally {
				GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Cached connector for `setHideApplicationIcon`, which takes a string and an int.
		/// </summary>
		static Delegate GetSetHideApplicationIcon_Ljava_lang_String_IHandler ()
		{
			if (cb_setHideApplicationIcon_Ljava_lang_String_I == null)
				cb_setHideApplicationIcon_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_V) n_SetHideApplicationIcon_Ljava_lang_String_I);
			return cb_setHideApplicationIcon_Ljava_lang_String_I;
		}

		/// <summary>
		/// Converts the string and passes the int through to the managed virtual method.
		/// </summary>
		static void n_SetHideApplicationIcon_Ljava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
		{
			global::Android.Device.DeviceManager __this = global::Java.Lang.Object.GetObject<global::Android.Device.DeviceManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.SetHideApplicationIcon (p0, p1);
		}

		[Register ("setHideApplicationIcon", "(Ljava/lang/String;I)V", "GetSetHideApplicationIcon_Ljava_lang_String_IHandler")]
		public virtual unsafe void SetHideApplicationIcon (string p0, int p1)
		{
			// The string local reference is released in `finally` after the call.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (p1);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setHideApplicationIcon.(Ljava/lang/String;I)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Cached connector for `setLocationEnabled`, which takes one boolean.
		/// </summary>
		static Delegate GetSetLocationEnabled_ZHandler ()
		{
			if (cb_setLocationEnabled_Z == null)
				cb_setLocationEnabled_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetLocationEnabled_Z);
			return cb_setLocationEnabled_Z;
		}

		/// <summary>
		/// Forwards the boolean from Java to the managed virtual method.
		/// </summary>
		static void n_SetLocationEnabled_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Android.Device.DeviceManager __this = global::Java.Lang.Object.GetObject<global::Android.Device.DeviceManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.SetLocationEnabled (p0);
		}

		[Register ("setLocationEnabled", "(Z)V", "GetSetLocationEnabled_ZHandler")]
		public virtual unsafe void SetLocationEnabled (bool p0)
		{
			// One boolean slot is used, with no references to clean up.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			_members.InstanceMethods.InvokeVirtualVoidMethod ("setLocationEnabled.(Z)V", this, __args);
		}

		/// <summary>
		/// Cached connector for `setLockScreenEnabled`, which takes one boolean.
		/// </summary>
		static Delegate GetSetLockScreenEnabled_ZHandler ()
		{
			if (cb_setLockScreenEnabled_Z == null)
				cb_setLockScreenEnabled_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetLockScreenEnabled_Z);
			return cb_setLockScreenEnabled_Z;
		}

		/// <summary>
		/// Passes the boolean from Java to the managed override.
		/// </summary>
		static void n_SetLockScreenEnabled_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Android.Device.DeviceManager __this = global::Java.Lang.Object.GetObject<global::Android.Device.DeviceManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.SetLockScreenEnabled (p0);
		}

		[Register ("setLockScreenEnabled", "(Z)V", "GetSetLockScreenEnabled_ZHandler")]
		public virtual unsafe void SetLockScreenEnabled (bool p0)
		{
			// The same single-boolean invoke pattern as `SetLocationEnabled`, differing only in
			// the method name string.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			_members.InstanceMethods.InvokeVirtualVoidMethod ("setLockScreenEnabled.(Z)V", this, __args);
		}

		/// <summary>
		/// Cached connector for `setLockSreenNon`, a method with no parameters. `_JniMarshal_PP_V`
		/// carries only the environment and `this` pointers.
		/// </summary>
		static Delegate GetSetLockSreenNonHandler ()
		{
			if (cb_setLockSreenNon == null)
				cb_setLockSreenNon = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_SetLockSreenNon);
			return cb_setLockSreenNon;
		}

		/// <summary>
		/// With no arguments to convert, the callback only resolves the peer and calls the method.
		/// </summary>
		static void n_SetLockSreenNon (IntPtr jnienv, IntPtr native__this)
		{
			global::Android.Device.DeviceManager __this = global::Java.Lang.Object.GetObject<global::Android.Device.DeviceManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.SetLockSreenNon ();
		}

		[Register ("setLockSreenNon", "()V", "GetSetLockSreenNonHandler")]
		public virtual unsafe void SetLockSreenNon ()
		{
			// No parameters means no argument array, so `null` is passed in its place.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("setLockSreenNon.()V", this, null);
		}

		/// <summary>
		/// Cached connector for `setLockTaskMode`, which takes a string and a boolean.
		/// </summary>
		static Delegate GetSetLockTaskMode_Ljava_lang_String_ZHandler ()
		{
			if (cb_setLockTaskMode_Ljava_lang_String_Z == null)
				cb_setLockTaskMode_Ljava_lang_String_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLZ_V) n_SetLockTaskMode_Ljava_lang_String_Z);
			return cb_setLockTaskMode_Ljava_lang_String_Z;
		}

		/// <summary>
		/// Converts the string and forwards it along with the boolean.
		/// </summary>
		static void n_SetLockTaskMode_Ljava_lang_String_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1)
		{
			global::Android.Device.DeviceManager __this = global::Java.Lang.Object.GetObject<global::Android.Device.DeviceManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.SetLockTaskMode (p0, p1);
		}

		[Register ("setLockTaskMode", "(Ljava/lang/String;Z)V", "GetSetLockTaskMode_Ljava_lang_String_ZHandler")]
		public virtual unsafe void SetLockTaskMode (string p0, bool p1)
		{
			// Creates the Java string, passes it in slot 0 with the boolean in slot 1, and deletes
			// it in `finally`.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (p1);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setLockTaskMode.(Ljava/lang/String;Z)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Cached connector for `setLockTaskModePassword`, which takes one string.
		/// </summary>
		static Delegate GetSetLockTaskModePassword_Ljava_lang_String_Handler ()
		{
			if (cb_setLockTaskModePassword_Ljava_lang_String_ == null)
				cb_setLockTaskModePassword_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetLockTaskModePassword_Ljava_lang_String_);
			return cb_setLockTaskModePassword_Ljava_lang_String_;
		}

		/// <summary>
		/// Converts the single string argument and forwards it.
		/// </summary>
		static void n_SetLockTaskModePassword_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Android.Device.DeviceManager __this = global::Java.Lang.Object.GetObject<global::Android.Device.DeviceManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.SetLockTaskModePassword (p0);
		}

		[Register ("setLockTaskModePassword", "(Ljava/lang/String;)V", "GetSetLockTaskModePassword_Ljava_lang_String_Handler")]
		public virtual unsafe void SetLockTaskModePassword (string? p0)
		{
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setLockTaskModePassword.(Ljava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Cached connector for `setPackageInstaller`, which takes a string and an int.
		/// </summary>
		static Delegate GetSetPackageInstaller_Ljava_lang_String_IHandler ()
		{
			if (cb_setPackageInstaller_Ljava_lang_String_I == null)
				cb_setPackageInstaller_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_V) n_SetPackageInstaller_Ljava_lang_String_I);
			return cb_setPackageInstaller_Ljava_lang_String_I;
		}

		/// <summary>
		/// Resolves the peer and string, then calls the virtual method with the int.
		/// </summary>
		static void n_SetPackageInstaller_Ljava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
		{
			global::Android.Device.DeviceManager __this = global::Java.Lang.Object.GetObject<global::Android.Device.DeviceManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.SetPackageInstaller (p0, p1);
		}

		[Register ("setPackageInstaller", "(Ljava/lang/String;I)V", "GetSetPackageInstaller_Ljava_lang_String_IHandler")]
		public virtual unsafe void SetPackageInstaller (string p0, int p1)
		{
			// The string reference is created here and released in `finally`, whether the Java
			// call succeeds or throws.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (p1);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setPackageInstaller.(Ljava/lang/String;I)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Cached connector for `setProximityScanEnabled`. `_JniMarshal_PPZ_V` describes one
		/// boolean parameter and no return value, and the delegate is built once and reused.
		/// </summary>
		static Delegate GetSetProximityScanEnabled_ZHandler ()
		{
			if (cb_setProximityScanEnabled_Z == null)
				cb_setProximityScanEnabled_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetProximityScanEnabled_Z);
			return cb_setProximityScanEnabled_Z;
		}

	}
}

/*
 * Lets managed code query and change a Java power manager's wakeup sources and suspend timeout,
 * and reboot the device. Each power method and WakeupReason puts its arguments into a JNI argument
 * buffer and calls the Java method through the shared _members lookup, keyed by a
 * name-plus-signature string, then wraps any object the call returns. Each of these members also
 * has a static n_ callback and a handler that builds and caches a delegate for it, so that when a
 * managed subclass overrides the member, calls arriving from Java reach the override. The public
 * constructor creates the Java object; the protected one adopts an existing reference.
 */
using System;
using Android.Runtime;
using Java.Interop;
namespace Com.Datalogic.Device.Power {
	/// <summary>
	/// <para>Power API</para>
	/// </summary>
	[global::Android.Runtime.Register ("com/datalogic/device/power/PowerManager", DoNotGenerateAcw=true)]
	public class PowerManager : global::Java.Lang.Object {
		/// <summary>
		/// Exposes the Java class handle held by _members, for code in this assembly that needs the
		/// class itself rather than an instance.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Wraps an existing Java instance; transfer says whether this wrapper takes over the
		/// passed reference (TransferLocalRef releases the local reference) or leaves it with the
		/// caller (DoNotTransfer). The runtime uses it when a Java PowerManager reaches managed
		/// code without a wrapper yet.
		/// </summary>
		protected PowerManager (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		/// <summary>
		/// Cached callback delegate for WakeupReason; stays null until GetGetWakeupReasonHandler
		/// first runs.
		/// </summary>
		static Delegate cb_getWakeupReason;
#pragma warning disable 0169
		/// <summary>
		/// Named as the connector in the Register attribute on WakeupReason's getter, so the
		/// runtime asks for it when a managed subclass overrides the property; the delegate is
		/// created on the first request and reused afterwards.
		/// </summary>
		static Delegate GetGetWakeupReasonHandler ()
		{
			if (cb_getWakeupReason == null)
				cb_getWakeupReason = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetWakeupReason);
			return cb_getWakeupReason;
		}

		/// <summary>
		/// Entry point for Java calls to getWakeupReason: it finds the managed peer without taking
		/// ownership of native__this, because Java still owns that reference, reads the virtual
		/// WakeupReason so any override runs, and returns the value as a new local reference, which
		/// is zero when the value is null.
		/// </summary>
		static IntPtr n_GetWakeupReason (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Datalogic.Device.Power.PowerManager __this = global::Java.Lang.Object.GetObject<global::Com.Datalogic.Device.Power.PowerManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle(__this.WakeupReason);
		}
#pragma warning restore 0169

		/// <summary>
		/// Each read calls Java getWakeupReason; the managed side caches nothing.
		/// </summary>
		public virtual unsafe global::Com.Datalogic.Device.Power.WakeupSource? WakeupReason {
			[Register ("getWakeupReason", "()Lcom/datalogic/device/power/WakeupSource;", "GetGetWakeupReasonHandler")]
			get {
				const string __id = "getWakeupReason.()Lcom/datalogic/device/power/WakeupSource;";
				try {
					// A null argument pointer, because the Java method takes no parameters.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// TransferLocalRef lets the wrapping take over and release the returned local
					// reference; a null Java result yields null here.
					return global::Java.Lang.Object.GetObject<global::Com.Datalogic.Device.Power.WakeupSource> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Same create-once delegate pattern as for WakeupReason, here for a callback that takes
		/// one object and returns an int.
		/// </summary>
		static Delegate GetActivateWakeup_Lcom_datalogic_device_power_WakeupSource_Handler ()
		{
			if (cb_activateWakeup_Lcom_datalogic_device_power_WakeupSource_ == null)
				cb_activateWakeup_Lcom_datalogic_device_power_WakeupSource_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_I) n_ActivateWakeup_Lcom_datalogic_device_power_WakeupSource_);
			return cb_activateWakeup_Lcom_datalogic_device_power_WakeupSource_;
		}

		/// <summary>
		/// Java-to-managed path for activateWakeup: both the instance and the argument references
		/// stay owned by Java (DoNotTransfer), a zero native_p0 becomes a null p0, and the int from
		/// the virtual ActivateWakeup goes straight back to Java.
		/// </summary>
		static int n_ActivateWakeup_Lcom_datalogic_device_power_WakeupSource_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Datalogic.Device.Power.PowerManager __this = global::Java.Lang.Object.GetObject<global::Com.Datalogic.Device.Power.PowerManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Datalogic.Device.Power.WakeupSource? p0 = global::Java.Lang.Object.GetObject<global::Com.Datalogic.Device.Power.WakeupSource> (native_p0, JniHandleOwnership.DoNotTransfer);
			return __this.ActivateWakeup (p0);
		}
		/// <summary>
		/// Holds the ActivateWakeup delegate once built; null until the runtime first asks for the
		/// handler.
		/// </summary>
		static Delegate cb_activateWakeup_Lcom_datalogic_device_power_WakeupSource_;
		/// <summary>
		/// <para>Activate a wakeup source</para>
		/// </summary>
		/// <returns>See <c>ErrorCodes</c> for the list of valid values</returns>
		/// <java-name>
		/// activateWakeup
		/// </java-name>
		[Register ("activateWakeup", "(Lcom/datalogic/device/power/WakeupSource;)I", "GetActivateWakeup_Lcom_datalogic_device_power_WakeupSource_Handler")]
		public virtual unsafe int ActivateWakeup (global::Com.Datalogic.Device.Power.WakeupSource? p0)
		{
			// Key under which _members looks up and caches the Java method ID: the Java name, a
			// dot, then the JNI signature, which must match the Java method exactly or the lookup
			// fails.
			const string __id = "activateWakeup.(Lcom/datalogic/device/power/WakeupSource;)I";
			try {
				// One-slot argument buffer on the stack, so there is no heap allocation and
				// nothing to free.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null p0 is passed as a zero handle, which Java receives as null; otherwise the
				// wrapper's existing Java handle is passed without creating a new reference.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// The int comes straight from Java; this wrapper neither checks nor translates it.
				int __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				return __rm;
			} finally {
				// Keeps p0 reachable until the Java call has returned, so its finalizer cannot
				// release the handle stored in __args while Java still uses it.
				GC.KeepAlive (p0);
			}
		}

		static Delegate GetClearWakeup_Lcom_datalogic_device_power_WakeupSource_Handler ()
		{
			if (cb_clearWakeup_Lcom_datalogic_device_power_WakeupSource_ == null)
				cb_clearWakeup_Lcom_datalogic_device_power_WakeupSource_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_I) n_ClearWakeup_Lcom_datalogic_device_power_WakeupSource_);
			return cb_clearWakeup_Lcom_datalogic_device_power_WakeupSource_;
		}

		/// <summary>
		/// Same shape as the ActivateWakeup callback: Java's references are borrowed, not taken,
		/// and the virtual ClearWakeup decides the result.
		/// </summary>
		static int n_ClearWakeup_Lcom_datalogic_device_power_WakeupSource_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Datalogic.Device.Power.PowerManager __this = global::Java.Lang.Object.GetObject<global::Com.Datalogic.Device.Power.PowerManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Datalogic.Device.Power.WakeupSource? p0 = global::Java.Lang.Object.GetObject<global::Com.Datalogic.Device.Power.WakeupSource> (native_p0, JniHandleOwnership.DoNotTransfer);
			return __this.ClearWakeup (p0);
		}
		static Delegate cb_clearWakeup_Lcom_datalogic_device_power_WakeupSource_;
		/// <summary>
		/// <para>Clear a wakeup source previously activated</para>
		/// </summary>
		/// <returns>See <c>ErrorCodes</c> for the list of valid values</returns>
		/// <java-name>
		/// clearWakeup
		/// </java-name>
		[Register ("clearWakeup", "(Lcom/datalogic/device/power/WakeupSource;)I", "GetClearWakeup_Lcom_datalogic_device_power_WakeupSource_Handler")]
		public virtual unsafe int ClearWakeup (global::Com.Datalogic.Device.Power.WakeupSource? p0)
		{
			// Lookup key for clearWakeup; it must match the Java signature exactly.
			const string __id = "clearWakeup.(Lcom/datalogic/device/power/WakeupSource;)I";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				int __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				return __rm;
			} finally {
				// As in ActivateWakeup, p0's handle must outlive the Java call.
				GC.KeepAlive (p0);
			}
		}

		static Delegate GetGetSuspendTimeout_ZHandler ()
		{
			if (cb_getSuspendTimeout_Z == null)
				cb_getSuspendTimeout_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_L) n_GetSuspendTimeout_Z);
			return cb_getSuspendTimeout_Z;
		}

		/// <summary>
		/// The boolean p0 already arrives as a C# bool, so only the instance needs a lookup; the
		/// SuspendTimeout from the virtual GetSuspendTimeout becomes a new local reference for
		/// Java.
		/// </summary>
		static IntPtr n_GetSuspendTimeout_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Datalogic.Device.Power.PowerManager __this = global::Java.Lang.Object.GetObject<global::Com.Datalogic.Device.Power.PowerManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle(__this.GetSuspendTimeout (p0));
		}
		static Delegate cb_getSuspendTimeout_Z;
		/// <summary>
		/// <para>Retrieve the current suspend timeout</para>
		/// </summary>
		/// <returns>The suspend timeout</returns>
		/// <java-name>
		/// getSuspendTimeout
		/// </java-name>
		[Register ("getSuspendTimeout", "(Z)Lcom/datalogic/device/power/SuspendTimeout;", "GetGetSuspendTimeout_ZHandler")]
		public virtual unsafe global::Com.Datalogic.Device.Power.SuspendTimeout? GetSuspendTimeout (bool p0)
		{
			const string __id = "getSuspendTimeout.(Z)Lcom/datalogic/device/power/SuspendTimeout;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The bool goes in by value, so no handle is involved and no KeepAlive is needed,
				// unlike the methods that take objects.
				__args [0] = new JniArgumentValue (p0);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Wraps the returned enum constant; a null Java result gives null.
				return global::Java.Lang.Object.GetObject<global::Com.Datalogic.Device.Power.SuspendTimeout> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static Delegate GetIsWakeupActive_Lcom_datalogic_device_power_WakeupSource_Handler ()
		{
			if (cb_isWakeupActive_Lcom_datalogic_device_power_WakeupSource_ == null)
				cb_isWakeupActive_Lcom_datalogic_device_power_WakeupSource_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_IsWakeupActive_Lcom_datalogic_device_power_WakeupSource_);
			return cb_isWakeupActive_Lcom_datalogic_device_power_WakeupSource_;
		}

		/// <summary>
		/// The bool from the virtual IsWakeupActive is returned directly, since JNI booleans
		/// marshal as C# bool.
		/// </summary>
		static bool n_IsWakeupActive_Lcom_datalogic_device_power_WakeupSource_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Datalogic.Device.Power.PowerManager __this = global::Java.Lang.Object.GetObject<global::Com.Datalogic.Device.Power.PowerManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Datalogic.Device.Power.WakeupSource? p0 = global::Java.Lang.Object.GetObject<global::Com.Datalogic.Device.Power.WakeupSource> (native_p0, JniHandleOwnership.DoNotTransfer);
			return __this.IsWakeupActive (p0);
		}
		static Delegate cb_isWakeupActive_Lcom_datalogic_device_power_WakeupSource_;
		/// <summary>
		/// <para>Checks if the wakeup is active</para>
		/// </summary>
		/// <returns>True if active</returns>
		/// <java-name>
		/// isWakeupActive
		/// </java-name>
		[Register ("isWakeupActive", "(Lcom/datalogic/device/power/WakeupSource;)Z", "GetIsWakeupActive_Lcom_datalogic_device_power_WakeupSource_Handler")]
		public virtual unsafe bool IsWakeupActive (global::Com.Datalogic.Device.Power.WakeupSource? p0)
		{
			const string __id = "isWakeupActive.(Lcom/datalogic/device/power/WakeupSource;)Z";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// Boolean variant of the virtual call; the answer is whatever Java returns for p0,
				// including when p0 is null.
				bool __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				GC.KeepAlive (p0);
			}
		}

		static Delegate GetIsWakeupSupported_Lcom_datalogic_device_power_WakeupSource_Handler ()
		{
			if (cb_isWakeupSupported_Lcom_datalogic_device_power_WakeupSource_ == null)
				cb_isWakeupSupported_Lcom_datalogic_device_power_WakeupSource_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_IsWakeupSupported_Lcom_datalogic_device_power_WakeupSource_);
			return cb_isWakeupSupported_Lcom_datalogic_device_power_WakeupSource_;
		}

		/// <summary>
		/// Same path as the IsWakeupActive callback, ending in the virtual IsWakeupSupported
		/// instead.
		/// </summary>
		static bool n_IsWakeupSupported_Lcom_datalogic_device_power_WakeupSource_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Datalogic.Device.Power.PowerManager __this = global::Java.Lang.Object.GetObject<global::Com.Datalogic.Device.Power.PowerManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Datalogic.Device.Power.WakeupSource? p0 = global::Java.Lang.Object.GetObject<global::Com.Datalogic.Device.Power.WakeupSource> (native_p0, JniHandleOwnership.DoNotTransfer);
			return __this.IsWakeupSupported (p0);
		}
		static Delegate cb_isWakeupSupported_Lcom_datalogic_device_power_WakeupSource_;
		/// <summary>
		/// <para>Checks if the wakeup is supported</para>
		/// </summary>
		/// <returns>True if supported</returns>
		/// <java-name>
		/// isWakeupSupported
		/// </java-name>
		[Register ("isWakeupSupported", "(Lcom/datalogic/device/power/WakeupSource;)Z", "GetIsWakeupSupported_Lcom_datalogic_device_power_WakeupSource_Handler")]
		public virtual unsafe bool IsWakeupSupported (global::Com.Datalogic.Device.Power.WakeupSource? p0)
		{
			const string __id = "isWakeupSupported.(Lcom/datalogic/device/power/WakeupSource;)Z";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null p0 passes a zero handle; any null check happens on the Java side.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				bool __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				GC.KeepAlive (p0);
			}
		}

		static Delegate GetReboot_Lcom_datalogic_device_BootType_Handler ()
		{
			if (cb_reboot_Lcom_datalogic_device_BootType_ == null)
				cb_reboot_Lcom_datalogic_device_BootType_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_I) n_Reboot_Lcom_datalogic_device_BootType_);
			return cb_reboot_Lcom_datalogic_device_BootType_;
		}

		/// <summary>
		/// The argument is a BootType from the parent namespace, not a power type; it is wrapped
		/// without taking ownership and passed to the virtual Reboot.
		/// </summary>
		static int n_Reboot_Lcom_datalogic_device_BootType_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Datalogic.Device.Power.PowerManager __this = global::Java.Lang.Object.GetObject<global::Com.Datalogic.Device.Power.PowerManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Datalogic.Device.BootType? p0 = global::Java.Lang.Object.GetObject<global::Com.Datalogic.Device.BootType> (native_p0, JniHandleOwnership.DoNotTransfer);
			return __this.Reboot (p0);
		}
		static Delegate cb_reboot_Lcom_datalogic_device_BootType_;
		/// <summary>
		/// <para>Reboot the device</para>
		/// </summary>
		/// <returns>The method will return 0 if successful, a different value if a problem occurs</returns>
		/// <java-name>
		/// reboot
		/// </java-name>
		[Register ("reboot", "(Lcom/datalogic/device/BootType;)I", "GetReboot_Lcom_datalogic_device_BootType_Handler")]
		public virtual unsafe int Reboot (global::Com.Datalogic.Device.BootType? p0)
		{
			const string __id = "reboot.(Lcom/datalogic/device/BootType;)I";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The BootType wrapper's handle is passed as is; a null p0 reaches Java as null.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				int __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				return __rm;
			} finally {
				GC.KeepAlive (p0);
			}
		}

		static Delegate GetSetSuspendTimeout_Lcom_datalogic_device_power_SuspendTimeout_ZHandler ()
		{
			if (cb_setSuspendTimeout_Lcom_datalogic_device_power_SuspendTimeout_Z == null)
				cb_setSuspendTimeout_Lcom_datalogic_device_power_SuspendTimeout_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLZ_I) n_SetSuspendTimeout_Lcom_datalogic_device_power_SuspendTimeout_Z);
			return cb_setSuspendTimeout_Lcom_datalogic_device_power_SuspendTimeout_Z;
		}

		/// <summary>
		/// Only native_p0 needs wrapping; p1 arrives as a bool and is forwarded unchanged, together
		/// with the wrapped timeout, to the virtual SetSuspendTimeout.
		/// </summary>
		static int n_SetSuspendTimeout_Lcom_datalogic_device_power_SuspendTimeout_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1)
		{
			global::Com.Datalogic.Device.Power.PowerManager __this = global::Java.Lang.Object.GetObject<global::Com.Datalogic.Device.Power.PowerManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Datalogic.Device.Power.SuspendTimeout? p0 = global::Java.Lang.Object.GetObject<global::Com.Datalogic.Device.Power.SuspendTimeout> (native_p0, JniHandleOwnership.DoNotTransfer);
			return __this.SetSuspendTimeout (p0, p1);
		}
		static Delegate cb_setSuspendTimeout_Lcom_datalogic_device_power_SuspendTimeout_Z;
		/// <summary>
		/// <para>Suspend timeout</para>
		/// </summary>
		/// <returns>See <c>ErrorCodes</c> for the list of valid values</returns>
		/// <java-name>
		/// setSuspendTimeout
		/// </java-name>
		[Register ("setSuspendTimeout", "(Lcom/datalogic/device/power/SuspendTimeout;Z)I", "GetSetSuspendTimeout_Lcom_datalogic_device_power_SuspendTimeout_ZHandler")]
		public virtual unsafe int SetSuspendTimeout (global::Com.Datalogic.Device.Power.SuspendTimeout? p0, bool p1)
		{
			const string __id = "setSuspendTimeout.(Lcom/datalogic/device/power/SuspendTimeout;Z)I";
			try {
				// Two slots: index 0 holds the timeout handle and index 1 the flag, in the order
				// of the Java signature (SuspendTimeout, then boolean); swapping them would pass
				// the wrong types.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue (p1);
				int __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				return __rm;
			} finally {
				// Only p0 is a Java object, so only it needs keeping alive.
				GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Register names the Java no-argument constructor; the empty connector means there is no
		/// override callback for it.
		/// </summary>
		[Register (".ctor", "()V", "")]
		public unsafe PowerManager ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle that is already set means the Java side created this object first and the
			// runtime is now attaching this managed peer, so a second Java object must not be
			// made.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// Passes this.GetType() so that a managed subclass gets an instance of its own Java
			// class rather than the base one.
			JniObjectReference test = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
			// Adopts the new local reference as this wrapper's handle.
			this.SetHandle (test.Handle, JniHandleOwnership.TransferLocalRef);
			// Completes construction for this instance; it relies on the handle set just before
			// it.
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		/// <summary>
		/// Per-class lookup shared by all instances for the Java class and for every method ID
		/// named by an __id above; every call in this class goes through it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/datalogic/device/power/PowerManager", typeof (PowerManager));

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// Reports this class's Java class handle to the base class; it is the same handle
			// class_ref returns.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			// The managed type paired with that Java class, as recorded in _members.
			get { return _members.ManagedPeerType; }
		}

	}
}

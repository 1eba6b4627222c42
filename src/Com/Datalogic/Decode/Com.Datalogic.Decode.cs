/*
 * Wraps a Java barcode-decoding manager class so managed code can create it, drive decoding,
 * register listeners and read or write numeric and string properties. Every managed call funnels
 * through the shared static _members table, which finds the Java method by its name and JNI
 * signature, invokes it on this object's handle and returns the Java int or boolean unchanged.
 * Most Java methods have four parts: a cached delegate field, a lazy handler getter, a static n_
 * callback that Java can call, and the public virtual method. Array arguments are copied into new
 * Java arrays before each call and copied back afterwards, so values Java writes become visible to
 * the caller.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Datalogic.Decode
{
	/// <summary>
	/// Binds to an existing Java class. DoNotGenerateAcw=true means no separate Java wrapper class
	/// is produced for this type. The class also implements the property editor and property getter
	/// interfaces from the configuration namespace, and its property methods work on parallel
	/// id/value arrays.
	/// </summary>
	[global::Android.Runtime.Register ("com/datalogic/decode/BarcodeManager", DoNotGenerateAcw=true)]
	public class BarcodeManager : global::Java.Lang.Object, global::Com.Datalogic.Device.Configuration.IPropertyEditor, global::Com.Datalogic.Device.Configuration.IPropertyGetter {

		// Metadata.xml XPath field reference: path="/api/package[@name='com.datalogic.decode']/class[@name='BarcodeManager']/field[@name='ACTION_START_DECODE']"
		[Register ("ACTION_START_DECODE")]
		public const string ActionStartDecode = (string) "com.datalogic.decode.action.START_DECODE";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.datalogic.decode']/class[@name='BarcodeManager']/field[@name='ACTION_STOP_DECODE']"
		[Register ("ACTION_STOP_DECODE")]
		public const string ActionStopDecode = (string) "com.datalogic.decode.action.STOP_DECODE";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.datalogic.decode']/class[@name='BarcodeManager']/field[@name='KEYCODE_BARCODE']"
		[Register ("KEYCODE_BARCODE")]
		public static int KeycodeBarcode {
			// Reads the Java static int field on every access, with no caching in managed code.
			// The field is looked up through _members by name and JNI type.
			get {
				// The id joins the Java field name and the JNI type code "I" (int), separated by a
				// dot. Both parts must match the Java declaration or the field lookup fails.
				const string __id = "KEYCODE_BARCODE.I";

				// Returns the Java value as is. An int needs no conversion, and no reference is
				// created that would need releasing.
				var __v = _members.StaticFields.GetInt32Value (__id);
				return __v;
			}
		}

		/// <summary>
		/// Raw JNI class handle of the Java peer type. It is taken from _members, so it always
		/// names the same class the method ids are resolved against.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				// The handle comes from the cached peer type and is not a new reference, so
				// callers must not delete it.
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Used by the runtime's older binding helpers to decide between virtual and non-virtual
		/// Java calls. Returning the managed peer type from _members keeps those helpers consistent
		/// with the Invoke* calls below.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Class handle paired with ThresholdType. Both come from _members, so the two checks
		/// always agree on which Java class is the declaring one.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Exposes the shared member table to the base class and to the runtime. Instances never
		/// build their own table, so every object shares one set of cached method and field ids.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Used when the runtime wraps an existing Java object, for example a BarcodeManager passed
		/// into one of the n_ callbacks. transfer says whether this wrapper takes ownership of the
		/// reference. No Java object is created here.
		/// </summary>
		protected BarcodeManager (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.datalogic.decode']/class[@name='BarcodeManager']/constructor[@name='BarcodeManager' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe BarcodeManager () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero Handle means a Java object is already bound. This happens when Java
			// itself created the object and the runtime built the managed peer around it, so
			// creating a second Java instance must be skipped.
			if (Handle != IntPtr.Zero)
				return;

			// Uses the runtime type, not typeof(BarcodeManager), so a managed subclass gets a Java
			// object of its own peer class. The "()V" signature selects the Java no-argument
			// constructor.
			JniObjectReference __result = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
			// TransferLocalRef hands the local reference to this wrapper, which keeps its own
			// reference and releases the local one. The handle must be set before the next call so
			// that Java can map the object back to this instance.
			SetHandle (__result.Handle, JniHandleOwnership.TransferLocalRef);
			// Completes construction with the same "()V" signature. It runs after SetHandle, so
			// any override reached from Java during construction already resolves to this managed
			// object.
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		/// <summary>
		/// Caches the delegate Java uses to call into a managed override of addReadListener. It
		/// stays null until the handler getter first runs, and then lives for the rest of the
		/// process so the delegate is never collected while Java holds it.
		/// </summary>
		static Delegate? cb_addReadListener_Lcom_datalogic_decode_ReadListener_;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute of AddReadListener, so the runtime calls it when a
		/// managed subclass overrides that method. It builds the bridge delegate once and returns
		/// the cached one on later calls.
		/// </summary>
		static Delegate GetAddReadListener_Lcom_datalogic_decode_ReadListener_Handler ()
		{
			if (cb_addReadListener_Lcom_datalogic_decode_ReadListener_ == null)
				cb_addReadListener_Lcom_datalogic_decode_ReadListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_I) n_AddReadListener_Lcom_datalogic_decode_ReadListener_);
			return cb_addReadListener_Lcom_datalogic_decode_ReadListener_;
		}

		/// <summary>
		/// Entry point when Java calls addReadListener on an object whose managed subclass
		/// overrides it. It converts the raw JNI handles to managed objects and forwards the call
		/// to the virtual method, which runs the override.
		/// </summary>
		static int n_AddReadListener_Lcom_datalogic_decode_ReadListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// Finds or creates the managed peer for the Java receiver. DoNotTransfer leaves the
			// incoming local reference owned by the JNI call frame. The ! asserts the receiver is
			// never null, because Java always invokes the method on an instance.
			global::Com.Datalogic.Decode.BarcodeManager __this = global::Java.Lang.Object.GetObject<global::Com.Datalogic.Decode.BarcodeManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// A null Java argument becomes a null p0. A non-null one maps to its existing managed
			// listener or to a new wrapper.
			global::Com.Datalogic.Decode.IReadListener? p0 = global::Java.Lang.Object.GetObject<global::Com.Datalogic.Decode.IReadListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			// The virtual call dispatches to the override. The base implementation would call Java
			// again, so this path relies on the Java call being non-virtual when the managed type
			// differs from the declaring type.
			int __ret = __this.AddReadListener (p0);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.datalogic.decode']/class[@name='BarcodeManager']/method[@name='addReadListener' and count(parameter)=1 and parameter[1][@type='com.datalogic.decode.ReadListener']]"
		[Register ("addReadListener", "(Lcom/datalogic/decode/ReadListener;)I", "GetAddReadListener_Lcom_datalogic_decode_ReadListener_Handler")]
		public virtual unsafe int AddReadListener (global::Com.Datalogic.Decode.IReadListener? p0)
		{
			// The method id is the Java name and the full JNI signature joined by a dot. _members
			// caches the resolved id under this string, so a typo only shows up at runtime as a
			// missing method.
			const string __id = "addReadListener.(Lcom/datalogic/decode/ReadListener;)I";
			// try/finally ensures p0 is kept alive even when the Java call throws.
			try {
				// The argument buffer lives on the stack, avoids a heap allocation, and is valid
				// only until this method returns.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null listener is passed as a zero handle, which Java receives as null. A
				// non-null listener must also derive from Java.Lang.Object, or the cast throws
				// InvalidCastException before any Java call.
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// Calls the Java method virtually when this object is exactly the declaring type,
				// and non-virtually for a managed subclass. That stops a subclass calling base
				// from re-entering its own override. The Java int result is returned as is.
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				return __rm;
			} finally {
				// Keeps the managed listener, and so its Java handle, from being collected while
				// Java is still using the raw handle taken above.
				GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Same delegate caching as the read-listener bridge, for the start-listener method. The
		/// marshal type (_JniMarshal_PPL_I) matches its one-object, int-result signature.
		/// </summary>
		static Delegate? cb_addStartListener_Lcom_datalogic_decode_StartListener_;
#pragma warning disable 0169
		static Delegate GetAddStartListener_Lcom_datalogic_decode_StartListener_Handler ()
		{
			if (cb_addStartListener_Lcom_datalogic_decode_StartListener_ == null)
				cb_addStartListener_Lcom_datalogic_decode_StartListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_I) n_AddStartListener_Lcom_datalogic_decode_StartListener_);
			return cb_addStartListener_Lcom_datalogic_decode_StartListener_;
		}

		/// <summary>
		/// Reverse bridge for addStartListener. Java's local references stay with the JNI frame
		/// (DoNotTransfer), and the managed override's return value goes back to Java unchanged.
		/// </summary>
		static int n_AddStartListener_Lcom_datalogic_decode_StartListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Datalogic.Decode.BarcodeManager __this = global::Java.Lang.Object.GetObject<global::Com.Datalogic.Decode.BarcodeManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Datalogic.Decode.IStartListener? p0 = global::Java.Lang.Object.GetObject<global::Com.Datalogic.Decode.IStartListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			int __ret = __this.AddStartListener (p0);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.datalogic.decode']/class[@name='BarcodeManager']/method[@name='addStartListener' and count(parameter)=1 and parameter[1][@type='com.datalogic.decode.StartListener']]"
		[Register ("addStartListener", "(Lcom/datalogic/decode/StartListener;)I", "GetAddStartListener_Lcom_datalogic_decode_StartListener_Handler")]
		public virtual unsafe int AddStartListener (global::Com.Datalogic.Decode.IStartListener? p0)
		{
			// The JNI signature names the StartListener type. Using the read-listener signature
			// here would resolve a different Java method.
			const string __id = "addStartListener.(Lcom/datalogic/decode/StartListener;)I";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Passes the listener by its Java handle, as the read-listener overload does. A
				// null listener becomes a zero handle and so a Java null.
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				return __rm;
			} finally {
				GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Cached bridge delegate for addStopListener. It is created at most once per process by
		/// the getter below.
		/// </summary>
		static Delegate? cb_addStopListener_Lcom_datalogic_decode_StopListener_;
#pragma warning disable 0169
		static Delegate GetAddStopListener_Lcom_datalogic_decode_StopListener_Handler ()
		{
			if (cb_addStopListener_Lcom_datalogic_decode_StopListener_ == null)
				cb_addStopListener_Lcom_datalogic_decode_StopListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_I) n_AddStopListener_Lcom_datalogic_decode_StopListener_);
			return cb_addStopListener_Lcom_datalogic_decode_StopListener_;
		}

		/// <summary>
		/// Reverse bridge for addStopListener. It resolves the receiver and the listener from raw
		/// handles before calling the virtual method.
		/// </summary>
		static int n_AddStopListener_Lcom_datalogic_decode_StopListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Datalogic.Decode.BarcodeManager __this = global::Java.Lang.Object.GetObject<global::Com.Datalogic.Decode.BarcodeManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Datalogic.Decode.IStopListener? p0 = global::Java.Lang.Object.GetObject<global::Com.Datalogic.Decode.IStopListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			int __ret = __this.AddStopListener (p0);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.datalogic.decode']/class[@name='BarcodeManager']/method[@name='addStopListener' and count(parameter)=1 and parameter[1][@type='com.datalogic.decode.StopListener']]"
		[Register ("addStopListener", "(Lcom/datalogic/decode/StopListener;)I", "GetAddStopListener_Lcom_datalogic_decode_StopListener_Handler")]
		public virtual unsafe int AddStopListener (global::Com.Datalogic.Decode.IStopListener? p0)
		{
			const string __id = "addStopListener.(Lcom/datalogic/decode/StopListener;)I";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The cast to Java.Lang.Object requires IStopListener implementations to derive
				// from it. Without that, the cast fails before Java is reached.
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				return __rm;
			} finally {
				GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Cached bridge delegate for addTimeoutListener, filled lazily by its handler getter.
		/// </summary>
		static Delegate? cb_addTimeoutListener_Lcom_datalogic_decode_TimeoutListener_;
#pragma warning disable 0169
		static Delegate GetAddTimeoutListener_Lcom_datalogic_decode_TimeoutListener_Handler ()
		{
			if (cb_addTimeoutListener_Lcom_datalogic_decode_TimeoutListener_ == null)
				cb_addTimeoutListener_Lcom_datalogic_decode_TimeoutListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_I) n_AddTimeoutListener_Lcom_datalogic_decode_TimeoutListener_);
			return cb_addTimeoutListener_Lcom_datalogic_decode_TimeoutListener_;
		}

		/// <summary>
		/// Reverse bridge for addTimeoutListener, following the same handle-to-object conversion as
		/// the other listener callbacks.
		/// </summary>
		static int n_AddTimeoutListener_Lcom_datalogic_decode_TimeoutListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Datalogic.Decode.BarcodeManager __this = global::Java.Lang.Object.GetObject<global::Com.Datalogic.Decode.BarcodeManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Datalogic.Decode.ITimeoutListener? p0 = global::Java.Lang.Object.GetObject<global::Com.Datalogic.Decode.ITimeoutListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			int __ret = __this.AddTimeoutListener (p0);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.datalogic.decode']/class[@name='BarcodeManager']/method[@name='addTimeoutListener' and count(parameter)=1 and parameter[1][@type='com.datalogic.decode.TimeoutListener']]"
		[Register ("addTimeoutListener", "(Lcom/datalogic/decode/TimeoutListener;)I", "GetAddTimeoutListener_Lcom_datalogic_decode_TimeoutListener_Handler")]
		public virtual unsafe int AddTimeoutListener (global::Com.Datalogic.Decode.ITimeoutListener? p0)
		{
			const string __id = "addTimeoutListener.(Lcom/datalogic/decode/TimeoutListener;)I";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				return __rm;
			} finally {
				// As in the other listener methods, the listener stays alive until the Java call
				// has returned.
				GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Bridge cache for the no-argument commitProperties. Its marshal type carries only the env
		/// and this pointers plus the int result.
		/// </summary>
		static Delegate? cb_commitProperties;
#pragma warning disable 0169
		static Delegate GetCommitPropertiesHandler ()
		{
			if (cb_commitProperties == null)
				cb_commitProperties = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_CommitProperties);
			return cb_commitProperties;
		}

		/// <summary>
		/// Only the receiver needs converting, because commitProperties takes no arguments.
		/// </summary>
		static int n_CommitProperties (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Datalogic.Decode.BarcodeManager __this = global::Java.Lang.Object.GetObject<global::Com.Datalogic.Decode.BarcodeManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			int __ret = __this.CommitProperties ();
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.datalogic.decode']/class[@name='BarcodeManager']/method[@name='commitProperties' and count(parameter)=0]"
		[Register ("commitProperties", "()I", "GetCommitPropertiesHandler")]
		public virtual unsafe int CommitProperties ()
		{
			const string __id = "commitProperties.()I";
			// Passing null for the argument buffer is how a no-argument Java method is invoked. No
			// stackalloc or KeepAlive is needed.
			var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
			return __rm;
		}

		/// <summary>
		/// Bridge cache for enableAllSymbologies. The Z in the name and in the marshal type stands
		/// for the JNI boolean parameter.
		/// </summary>
		static Delegate? cb_enableAllSymbologies_Z;
#pragma warning disable 0169
		static Delegate GetEnableAllSymbologies_ZHandler ()
		{
			if (cb_enableAllSymbologies_Z == null)
				cb_enableAllSymbologies_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_I) n_EnableAllSymbologies_Z);
			return cb_enableAllSymbologies_Z;
		}

		/// <summary>
		/// The boolean arrives already converted, so only the receiver needs resolving.
		/// </summary>
		static int n_EnableAllSymbologies_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Datalogic.Decode.BarcodeManager __this = global::Java.Lang.Object.GetObject<global::Com.Datalogic.Decode.BarcodeManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			int __ret = __this.EnableAllSymbologies (p0);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.datalogic.decode']/class[@name='BarcodeManager']/method[@name='enableAllSymbologies' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("enableAllSymbologies", "(Z)I", "GetEnableAllSymbologies_ZHandler")]
		public virtual unsafe int EnableAllSymbologies (bool p0)
		{
			const string __id = "enableAllSymbologies.(Z)I";
			// Without try/finally or KeepAlive: a bool is copied by value into the buffer and
			// holds no managed object whose lifetime matters.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
			return __rm;
		}

		/// <summary>
		/// Bridge cache for the two-argument enableSymbology. Its marshal type PPLZ_I lists an
		/// object argument, then a boolean, then the int result.
		/// </summary>
		static Delegate? cb_enableSymbology_Lcom_datalogic_decode_Symbology_Z;
#pragma warning disable 0169
		static Delegate GetEnableSymbology_Lcom_datalogic_decode_Symbology_ZHandler ()
		{
			if (cb_enableSymbology_Lcom_datalogic_decode_Symbology_Z == null)
				cb_enableSymbology_Lcom_datalogic_decode_Symbology_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLZ_I) n_EnableSymbology_Lcom_datalogic_decode_Symbology_Z);
			return cb_enableSymbology_Lcom_datalogic_decode_Symbology_Z;
		}

		/// <summary>
		/// Converts the symbology handle to its managed wrapper. The boolean is passed through
		/// without conversion.
		/// </summary>
		static int n_EnableSymbology_Lcom_datalogic_decode_Symbology_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1)
		{
			global::Com.Datalogic.Decode.BarcodeManager __this = global::Java.Lang.Object.GetObject<global::Com.Datalogic.Decode.BarcodeManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Datalogic.Decode.Symbology? p0 = global::Java.Lang.Object.GetObject<global::Com.Datalogic.Decode.Symbology> (native_p0, JniHandleOwnership.DoNotTransfer);
			int __ret = __this.EnableSymbology (p0, p1);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.datalogic.decode']/class[@name='BarcodeManager']/method[@name='enableSymbology' and count(parameter)=2 and parameter[1][@type='com.datalogic.decode.Symbology'] and parameter[2][@type='boolean']]"
		[Register ("enableSymbology", "(Lcom/datalogic/decode/Symbology;Z)I", "GetEnableSymbology_Lcom_datalogic_decode_Symbology_ZHandler")]
		public virtual unsafe int EnableSymbology (global::Com.Datalogic.Decode.Symbology? p0, bool p1)
		{
			const string __id = "enableSymbology.(Lcom/datalogic/decode/Symbology;Z)I";
			try {
				// Two argument slots are filled in the same order as the JNI signature: the
				// symbology object first, the boolean second.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null symbology becomes a zero handle and so a Java null.
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue (p1);
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				return __rm;
			} finally {
				// Only p0 needs keeping alive, because p1 is a value type.
				GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Bridge cache for getPropertyAvailability, which takes an int array and a boolean array.
		/// Both travel as object references, which is why the marshal type shows two L parameters.
		/// </summary>
		static Delegate? cb_getPropertyAvailability_arrayIarrayZ;
#pragma warning disable 0169
		static Delegate GetGetPropertyAvailability_arrayIarrayZHandler ()
		{
			if (cb_getPropertyAvailability_arrayIarrayZ == null)
				cb_getPropertyAvailability_arrayIarrayZ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_I) n_GetPropertyAvailability_arrayIarrayZ);
			return cb_getPropertyAvailability_arrayIarrayZ;
		}

		/// <summary>
		/// Reverse bridge for array arguments. Java arrays are copied into managed arrays, the
		/// override works on the copies, and the contents are written back to the Java arrays
		/// before returning.
		/// </summary>
		static int n_GetPropertyAvailability_arrayIarrayZ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Datalogic.Decode.BarcodeManager __this = global::Java.Lang.Object.GetObject<global::Com.Datalogic.Decode.BarcodeManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// GetArray makes a new managed copy of the Java int array, or returns null when Java
			// passed null.
			int[]? p0 = (int[]?) global::Android.Runtime.JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (int));
			bool[]? p1 = (bool[]?) global::Android.Runtime.JNIEnv.GetArray (native_p1, JniHandleOwnership.DoNotTransfer, typeof (bool));
			int __ret = __this.GetPropertyAvailability (p0, p1);
			// Copies managed values back into the Java array. Without this, values an override
			// writes into p0 would never reach the Java caller.
			if (p0 != null)
				global::Android.Runtime.JNIEnv.CopyArray (p0, native_p0);
			// Same copy-back for the boolean array. The null check matches a null Java argument,
			// for which no copy was made.
			if (p1 != null)
				global::Android.Runtime.JNIEnv.CopyArray (p1, native_p1);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.datalogic.decode']/class[@name='BarcodeManager']/method[@name='getPropertyAvailability' and count(parameter)=2 and parameter[1][@type='int[]'] and parameter[2][@type='boolean[]']]"
		[Register ("getPropertyAvailability", "([I[Z)I", "GetGetPropertyAvailability_arrayIarrayZHandler")]
		public virtual unsafe int GetPropertyAvailability (int[]? p0, bool[]? p1)
		{
			const string __id = "getPropertyAvailability.([I[Z)I";
			// NewArray creates a new Java array holding a copy of p0. For example, a three-element
			// p0 becomes a three-element Java int array. A null p0 is passed as a zero handle.
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			IntPtr native_p1 = JNIEnv.NewArray (p1);
			// The finally block runs the copy-back and release even if the Java call throws.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (native_p1);
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				return __rm;
			} finally {
				// After the call the Java array's current contents are copied into p0 in place, so
				// a three-element p0 receives whatever three values Java left there. The local
				// reference is then deleted so it is not held until the thread returns to Java.
				if (p0 != null) {
					JNIEnv.CopyArray (native_p0, p0);
					JNIEnv.DeleteLocalRef (native_p0);
				}
				// Same copy-back and release for the boolean array. This is how the caller
				// receives values Java wrote into p1.
				if (p1 != null) {
					JNIEnv.CopyArray (native_p1, p1);
					JNIEnv.DeleteLocalRef (native_p1);
				}
				// Keeps both managed arrays reachable until their copies have been synchronized.
				GC.KeepAlive (p0);
				GC.KeepAlive (p1);
			}
		}

		static Delegate? cb_getPropertyInts_arrayIarrayI;
#pragma warning disable 0169
		static Delegate GetGetPropertyInts_arrayIarrayIHandler ()
		{
			if (cb_getPropertyInts_arrayIarrayI == null)
				cb_getPropertyInts_arrayIarrayI = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_I) n_GetPropertyInts_arrayIarrayI);
			return cb_getPropertyInts_arrayIarrayI;
		}

		/// <summary>
		/// Reverse bridge for getPropertyInts. Both int arrays are copied to managed arrays and
		/// written back after the override runs.
		/// </summary>
		static int n_GetPropertyInts_arrayIarrayI (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Datalogic.Decode.BarcodeManager __this = global::Java.Lang.Object.GetObject<global::Com.Datalogic.Decode.BarcodeManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			int[]? p0 = (int[]?) global::Android.Runtime.JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (int));
			int[]? p1 = (int[]?) global::Android.Runtime.JNIEnv.GetArray (native_p1, JniHandleOwnership.DoNotTransfer, typeof (int));
			int __ret = __this.GetPropertyInts (p0, p1);
			if (p0 != null)
				global::Android.Runtime.JNIEnv.CopyArray (p0, native_p0);
			if (p1 != null)
				global::Android.Runtime.JNIEnv.CopyArray (p1, native_p1);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.datalogic.decode']/class[@name='BarcodeManager']/method[@name='getPropertyInts' and count(parameter)=2 and parameter[1][@type='int[]'] and parameter[2][@type='int[]']]"
		[Register ("getPropertyInts", "([I[I)I", "GetGetPropertyInts_arrayIarrayIHandler")]
		public virtual unsafe int GetPropertyInts (int[]? p0, int[]? p1)
		{
			const string __id = "getPropertyInts.([I[I)I";
			// Both arrays get fresh Java copies. The caller's arrays are updated only through the
			// copy-back in finally, not by Java writing to them directly.
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			IntPtr native_p1 = JNIEnv.NewArray (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (native_p1);
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				return __rm;
			} finally {
				// Copies the first array back before the second. The order does not matter here,
				// because the two arrays are independent.
				if (p0 != null) {
					JNIEnv.CopyArray (native_p0, p0);
					JNIEnv.DeleteLocalRef (native_p0);
				}
				if (p1 != null) {
					JNIEnv.CopyArray (native_p1, p1);
					JNIEnv.DeleteLocalRef (native_p1);
				}
				GC.KeepAlive (p0);
				GC.KeepAlive (p1);
			}
		}

		static Delegate? cb_getPropertyRanges_arrayIarrayarrayI;
#pragma warning disable 0169
		static Delegate GetGetPropertyRanges_arrayIarrayarrayIHandler ()
		{
			if (cb_getPropertyRanges_arrayIarrayarrayI == null)
				cb_getPropertyRanges_arrayIarrayarrayI = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_I) n_GetPropertyRanges_arrayIarrayarrayI);
			return cb_getPropertyRanges_arrayIarrayarrayI;
		}

		/// <summary>
		/// Reverse bridge for getPropertyRanges, whose second argument is an array of int arrays.
		/// </summary>
		static int n_GetPropertyRanges_arrayIarrayarrayI (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Datalogic.Decode.BarcodeManager __this = global::Java.Lang.Object.GetObject<global::Com.Datalogic.Decode.BarcodeManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			int[]? p0 = (int[]?) global::Android.Runtime.JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (int));
			// Requesting int[] as the element type makes GetArray build a managed jagged array,
			// with each inner Java int array copied into its own managed array.
			int[][]? p1 = (int[][]?) global::Android.Runtime.JNIEnv.GetArray (native_p1, JniHandleOwnership.DoNotTransfer, typeof (int[]));
			int __ret = __this.GetPropertyRanges (p0, p1);
			if (p0 != null)
				global::Android.Runtime.JNIEnv.CopyArray (p0, native_p0);
			if (p1 != null)
				global::Android.Runtime.JNIEnv.CopyArray (p1, native_p1);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.datalogic.decode']/class[@name='BarcodeManager']/method[@name='getPropertyRanges' and count(parameter)=2 and parameter[1][@type='int[]'] and parameter[2][@type='int[][]']]"
		[Register ("getPropertyRanges", "([I[[I)I", "GetGetPropertyRanges_arrayIarrayarrayIHandler")]
		public virtual unsafe int GetPropertyRanges (int[]? p0, int[][]? p1)
		{
			const string __id = "getPropertyRanges.([I[[I)I";
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			// For a jagged p1, NewArray creates a Java array whose elements are new Java int
			// arrays copied from each inner managed array.
			IntPtr native_p1 = JNIEnv.NewArray (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (native_p1);
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				return __rm;
			} finally {
				if (p0 != null) {
					JNIEnv.CopyArray (native_p0, p0);
					JNIEnv.DeleteLocalRef (native_p0);
				}
				if (p1 != null) {
					// Copying back writes the nested Java arrays' contents into the managed jagged
					// array, so values Java places in inner arrays reach the caller.
					JNIEnv.CopyArray (native_p1, p1);
					JNIEnv.DeleteLocalRef (native_p1);
				}
				GC.KeepAlive (p0);
				GC.KeepAlive (p1);
			}
		}

		static Delegate? cb_getPropertyStrings_arrayIarrayLjava_lang_String_;
#pragma warning disable 0169
		static Delegate GetGetPropertyStrings_arrayIarrayLjava_lang_String_Handler ()
		{
			if (cb_getPropertyStrings_arrayIarrayLjava_lang_String_ == null)
				cb_getPropertyStrings_arrayIarrayLjava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_I) n_GetPropertyStrings_arrayIarrayLjava_lang_String_);
			return cb_getPropertyStrings_arrayIarrayLjava_lang_String_;
		}

		/// <summary>
		/// Reverse bridge for getPropertyStrings. A Java String array becomes a managed string
		/// array, and the override's changes are copied back afterwards.
		/// </summary>
		static int n_GetPropertyStrings_arrayIarrayLjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Datalogic.Decode.BarcodeManager __this = global::Java.Lang.Object.GetObject<global::Com.Datalogic.Decode.BarcodeManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			int[]? p0 = (int[]?) global::Android.Runtime.JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (int));
			// Each Java string is copied into a managed string, and null elements stay null.
			string[]? p1 = (string[]?) global::Android.Runtime.JNIEnv.GetArray (native_p1, JniHandleOwnership.DoNotTransfer, typeof (string));
			int __ret = __this.GetPropertyStrings (p0, p1);
			if (p0 != null)
				global::Android.Runtime.JNIEnv.CopyArray (p0, native_p0);
			if (p1 != null)
				global::Android.Runtime.JNIEnv.CopyArray (p1, native_p1);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.datalogic.decode']/class[@name='BarcodeManager']/method[@name='getPropertyStrings' and count(parameter)=2 and parameter[1][@type='int[]'] and parameter[2][@type='java.lang.String[]']]"
		[Register ("getPropertyStrings", "([I[Ljava/lang/String;)I", "GetGetPropertyStrings_arrayIarrayLjava_lang_String_Handler")]
		public virtual unsafe int GetPropertyStrings (int[]? p0, string?[]? p1)
		{
			const string __id = "getPropertyStrings.([I[Ljava/lang/String;)I";
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			// Each managed string is copied into a new Java string inside a new Java String array.
			// Null elements, allowed by the string?[] type, become Java nulls.
			IntPtr native_p1 = JNIEnv.NewArray (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (native_p1);
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				return __rm;
			} finally {
				if (p0 != null) {
					JNIEnv.CopyArray (native_p0, p0);
					JNIEnv.DeleteLocalRef (native_p0);
				}
				if (p1 != null) {
					// Copies the Java array's strings back into p1, replacing the managed
					// elements. This is how strings Java writes reach the caller.
					JNIEnv.CopyArray (native_p1, p1);
					JNIEnv.DeleteLocalRef (native_p1);
				}
				GC.KeepAlive (p0);
				GC.KeepAlive (p1);
			}
		}

		/// <summary>
		/// Bridge cache for isSymbologyEnabled. The Z at the end of the marshal type marks a
		/// boolean result rather than an int.
		/// </summary>
		static Delegate? cb_isSymbologyEnabled_Lcom_datalogic_decode_Symbology_;
#pragma warning disable 0169
		static Delegate GetIsSymbologyEnabled_Lcom_datalogic_decode_Symbology_Handler ()
		{
			if (cb_isSymbologyEnabled_Lcom_datalogic_decode_Symbology_ == null)
				cb_isSymbologyEnabled_Lcom_datalogic_decode_Symbology_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_IsSymbologyEnabled_Lcom_datalogic_decode_Symbology_);
			return cb_isSymbologyEnabled_Lcom_datalogic_decode_Symbology_;
		}

		/// <summary>
		/// Returns bool, so a managed override's answer is passed back to Java as a JNI boolean.
		/// </summary>
		static bool n_IsSymbologyEnabled_Lcom_datalogic_decode_Symbology_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Datalogic.Decode.BarcodeManager __this = global::Java.Lang.Object.GetObject<global::Com.Datalogic.Decode.BarcodeManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Datalogic.Decode.Symbology? p0 = global::Java.Lang.Object.GetObject<global::Com.Datalogic.Decode.Symbology> (native_p0, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.IsSymbologyEnabled (p0);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.datalogic.decode']/class[@name='BarcodeManager']/method[@name='isSymbologyEnabled' and count(parameter)=1 and parameter[1][@type='com.datalogic.decode.Symbology']]"
		[Register ("isSymbologyEnabled", "(Lcom/datalogic/decode/Symbology;)Z", "GetIsSymbologyEnabled_Lcom_datalogic_decode_Symbology_Handler")]
		public virtual unsafe bool IsSymbologyEnabled (global::Com.Datalogic.Decode.Symbology? p0)
		{
			const string __id = "isSymbologyEnabled.(Lcom/datalogic/decode/Symbology;)Z";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// Uses the boolean invoke variant to match the Z return in the signature. Calling
				// the int variant would not match the Java method's return type.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Bridge cache for isSymbologySupported, which has the same shape as isSymbologyEnabled:
		/// one object argument and a boolean result.
		/// </summary>
		static Delegate? cb_isSymbologySupported_Lcom_datalogic_decode_Symbology_;
#pragma warning disable 0169
		static Delegate GetIsSymbologySupported_Lcom_datalogic_decode_Symbology_Handler ()
		{
			if (cb_isSymbologySupported_Lcom_datalogic_decode_Symbology_ == null)
				cb_isSymbologySupported_Lcom_datalogic_decode_Symbology_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_IsSymbologySupported_Lcom_datalogic_decode_Symbology_);
			return cb_isSymbologySupported_Lcom_datalogic_decode_Symbology_;
		}

		static bool n_IsSymbologySupported_Lcom_datalogic_decode_Symbology_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Datalogic.Decode.BarcodeManager __this = global::Java.Lang.Object.GetObject<global::Com.Datalogic.Decode.BarcodeManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Datalogic.Decode.Symbology? p0 = global::Java.Lang.Object.GetObject<global::Com.Datalogic.Decode.Symbology> (native_p0, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.IsSymbologySupported (p0);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.datalogic.decode']/class[@name='BarcodeManager']/method[@name='isSymbologySupported' and count(parameter)=1 and parameter[1][@type='com.datalogic.decode.Symbology']]"
		[Register ("isSymbologySupported", "(Lcom/datalogic/decode/Symbology;)Z", "GetIsSymbologySupported_Lcom_datalogic_decode_Symbology_Handler")]
		public virtual unsafe bool IsSymbologySupported (global::Com.Datalogic.Decode.Symbology? p0)
		{
			const string __id = "isSymbologySupported.(Lcom/datalogic/decode/Symbology;)Z";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null symbology is sent to Java as null. What Java returns for it is decided on
				// the Java side.
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Bridge cache for the no-argument pressTrigger.
		/// </summary>
		static Delegate? cb_pressTrigger;
#pragma warning disable 0169
		static Delegate GetPressTriggerHandler ()
		{
			if (cb_pressTrigger == null)
				cb_pressTrigger = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_PressTrigger);
			return cb_pressTrigger;
		}

		/// <summary>
		/// Reverse bridge with no arguments beyond the receiver.
		/// </summary>
		static int n_PressTrigger (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Datalogic.Decode.BarcodeManager __this = global::Java.Lang.Object.GetObject<global::Com.Datalogic.Decode.BarcodeManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			int __ret = __this.PressTrigger ();
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.datalogic.decode']/class[@name='BarcodeManager']/method[@name='pressTrigger' and count(parameter)=0]"
		[Register ("pressTrigger", "()I", "GetPressTriggerHandler")]
		public virtual unsafe int PressTrigger ()
		{
			const string __id = "pressTrigger.()I";
			// Invoked with a null argument buffer, and the Java int result is returned unchanged.
			var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
			return __rm;
		}

		/// <summary>
		/// Bridge cache for release. This Java method returns an int; it is separate from the
		/// managed Dispose of the wrapper.
		/// </summary>
		static Delegate? cb_release;
#pragma warning disable 0169
		static Delegate GetReleaseHandler ()
		{
			if (cb_release == null)
				cb_release = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_Release);
			return cb_release;
		}

		static int n_Release (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Datalogic.Decode.BarcodeManager __this = global::Java.Lang.Object.GetObject<global::Com.Datalogic.Decode.BarcodeManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			int __ret = __this.Release ();
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.datalogic.decode']/class[@name='BarcodeManager']/method[@name='release' and count(parameter)=0]"
		[Register ("release", "()I", "GetReleaseHandler")]
		public virtual unsafe int Release ()
		{
			const string __id = "release.()I";
			// Calls the Java release method only. The managed wrapper and its handle stay valid
			// and are released separately.
			var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
			return __rm;
		}

		/// <summary>
		/// Bridge cache for releaseTrigger, the counterpart to pressTrigger.
		/// </summary>
		static Delegate? cb_releaseTrigger;
#pragma warning disable 0169
		static Delegate GetReleaseTriggerHandler ()
		{
			if (cb_releaseTrigger == null)
				cb_releaseTrigger = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_ReleaseTrigger);
			return cb_releaseTrigger;
		}

		static int n_ReleaseTrigger (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Datalogic.Decode.BarcodeManager __this = global::Java.Lang.Object.GetObject<global::Com.Datalogic.Decode.BarcodeManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			int __ret = __this.ReleaseTrigger ();
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.datalogic.decode']/class[@name='BarcodeManager']/method[@name='releaseTrigger' and count(parameter)=0]"
		[Register ("releaseTrigger", "()I", "GetReleaseTriggerHandler")]
		public virtual unsafe int ReleaseTrigger ()
		{
			const string __id = "releaseTrigger.()I";
			// Invoked like pressTrigger, with no arguments and a pass-through int result.
			var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
			return __rm;
		}

		/// <summary>
		/// Bridge cache for removeReadListener, which mirrors the add method's delegate shape.
		/// </summary>
		static Delegate? cb_removeReadListener_Lcom_datalogic_decode_ReadListener_;
#pragma warning disable 0169
		static Delegate GetRemoveReadListener_Lcom_datalogic_decode_ReadListener_Handler ()
		{
			if (cb_removeReadListener_Lcom_datalogic_decode_ReadListener_ == null)
				cb_removeReadListener_Lcom_datalogic_decode_ReadListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_I) n_RemoveReadListener_Lcom_datalogic_decode_ReadListener_);
			return cb_removeReadListener_Lcom_datalogic_decode_ReadListener_;
		}

		static int n_RemoveReadListener_Lcom_datalogic_decode_ReadListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// The receiver is resolved the same way as in the add callback, so the same Java
			// object maps to the same managed peer.
			global::Com.Datalogic.Decode.BarcodeManager __this = global::Java.Lang.Object.GetObject<global::Com.Datalogic.Decode.BarcodeManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Datalogic.Decode.IReadListener? p0 = global::Java.Lang.Object.GetObject<global::Com.Datalogic.Decode.IReadListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			int __ret = __this.RemoveReadListener (p0);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.datalogic.decode']/class[@name='BarcodeManager']/method[@name='removeReadListener' and count(parameter)=1 and parameter[1][@type='com.datalogic.decode.ReadListener']]"
		[Register ("removeReadListener", "(Lcom/datalogic/decode/ReadListener;)I", "GetRemoveReadListener_Lcom_datalogic_decode_ReadListener_Handler")]
		public virtual unsafe int RemoveReadListener (global::Com.Datalogic.Decode.IReadListener? p0)
		{
			const string __id = "removeReadListener.(Lcom/datalogic/decode/ReadListener;)I";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Passes the listener's Java handle just as AddReadListener does. Removing the
				// same managed instance therefore refers to the same Java object that was added.
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				return __rm;
			} finally {
				GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Bridge cache for removeStartListener.
		/// </summary>
		static Delegate? cb_removeStartListener_Lcom_datalogic_decode_StartListener_;
#pragma warning disable 0169
		static Delegate GetRemoveStartListener_Lcom_datalogic_decode_StartListener_Handler ()
		{
			if (cb_removeStartListener_Lcom_datalogic_decode_StartListener_ == null)
				cb_removeStartListener_Lcom_datalogic_decode_StartListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_I) n_RemoveStartListener_Lcom_datalogic_decode_StartListener_);
			return cb_removeStartListener_Lcom_datalogic_decode_StartListener_;
		}

		static int n_RemoveStartListener_Lcom_datalogic_decode_StartListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Datalogic.Decode.BarcodeManager __this = global::Java.Lang.Object.GetObject<global::Com.Datalogic.Decode.BarcodeManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Datalogic.Decode.IStartListener? p0 = global::Java.Lang.Object.GetObject<global::Com.Datalogic.Decode.IStartListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			int __ret = __this.RemoveStartListener (p0);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.datalogic.decode']/class[@name='BarcodeManager']/method[@name='removeStartListener' and count(parameter)=1 and parameter[1][@type='com.datalogic.decode.StartListener']]"
		[Register ("removeStartListener", "(Lcom/datalogic/decode/StartListener;)I", "GetRemoveStartListener_Lcom_datalogic_decode_StartListener_Handler")]
		public virtual unsafe int RemoveStartListener (global::Com.Datalogic.Decode.IStartListener? p0)
		{
			const string __id = "removeStartListener.(Lcom/datalogic/decode/StartListener;)I";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A listener not derived from Java.Lang.Object fails this cast here, as it does
				// when being added.
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				return __rm;
			} finally {
				GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Bridge cache for removeStopListener.
		/// </summary>
		static Delegate? cb_removeStopListener_Lcom_datalogic_decode_StopListener_;
#pragma warning disable 0169
		static Delegate GetRemoveStopListener_Lcom_datalogic_decode_StopListener_Handler ()
		{
			if (cb_removeStopListener_Lcom_datalogic_decode_StopListener_ == null)
				cb_removeStopListener_Lcom_datalogic_decode_StopListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_I) n_RemoveStopListener_Lcom_datalogic_decode_StopListener_);
			return cb_removeStopListener_Lcom_datalogic_decode_StopListener_;
		}

		static int n_RemoveStopListener_Lcom_datalogic_decode_StopListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Datalogic.Decode.BarcodeManager __this = global::Java.Lang.Object.GetObject<global::Com.Datalogic.Decode.BarcodeManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Datalogic.Decode.IStopListener? p0 = global::Java.Lang.Object.GetObject<global::Com.Datalogic.Decode.IStopListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			int __ret = __this.RemoveStopListener (p0);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.datalogic.decode']/class[@name='BarcodeManager']/method[@name='removeStopListener' and count(parameter)=1 and parameter[1][@type='com.datalogic.decode.StopListener']]"
		[Register ("removeStopListener", "(Lcom/datalogic/decode/StopListener;)I", "GetRemoveStopListener_Lcom_datalogic_decode_StopListener_Handler")]
		public virtual unsafe int RemoveStopListener (global::Com.Datalogic.Decode.IStopListener? p0)
		{
			const string __id = "removeStopListener.(Lcom/datalogic/decode/StopListener;)I";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The stop listener is passed by handle, and null becomes a Java null.
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				return __rm;
			} finally {
				GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Bridge cache for removeTimeoutListener.
		/// </summary>
		static Delegate? cb_removeTimeoutListener_Lcom_datalogic_decode_TimeoutListener_;
#pragma warning disable 0169
		static Delegate GetRemoveTimeoutListener_Lcom_datalogic_decode_TimeoutListener_Handler ()
		{
			if (cb_removeTimeoutListener_Lcom_datalogic_decode_TimeoutListener_ == null)
				cb_removeTimeoutListener_Lcom_datalogic_decode_TimeoutListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_I) n_RemoveTimeoutListener_Lcom_datalogic_decode_TimeoutListener_);
			return cb_removeTimeoutListener_Lcom_datalogic_decode_TimeoutListener_;
		}

		static int n_RemoveTimeoutListener_Lcom_datalogic_decode_TimeoutListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Datalogic.Decode.BarcodeManager __this = global::Java.Lang.Object.GetObject<global::Com.Datalogic.Decode.BarcodeManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Datalogic.Decode.ITimeoutListener? p0 = global::Java.Lang.Object.GetObject<global::Com.Datalogic.Decode.ITimeoutListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			int __ret = __this.RemoveTimeoutListener (p0);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.datalogic.decode']/class[@name='BarcodeManager']/method[@name='removeTimeoutListener' and count(parameter)=1 and parameter[1][@type='com.datalogic.decode.TimeoutListener']]"
		[Register ("removeTimeoutListener", "(Lcom/datalogic/decode/TimeoutListener;)I", "GetRemoveTimeoutListener_Lcom_datalogic_decode_TimeoutListener_Handler")]
		public virtual unsafe int RemoveTimeoutListener (global::Com.Datalogic.Decode.ITimeoutListener? p0)
		{
			const string __id = "removeTimeoutListener.(Lcom/datalogic/decode/TimeoutListener;)I";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The timeout listener is passed by handle. KeepAlive in finally keeps it valid
				// for the duration of the call.
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				return __rm;
			} finally {
				GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Bridge cache for the no-argument setDefaults.
		/// </summary>
		static Delegate? cb_setDefaults;
#pragma warning disable 0169
		static Delegate GetSetDefaultsHandler ()
		{
			if (cb_setDefaults == null)
				cb_setDefaults = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_SetDefaults);
			return cb_setDefaults;
		}

		static int n_SetDefaults (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Datalogic.Decode.BarcodeManager __this = global::Java.Lang.Object.GetObject<global::Com.Datalogic.Decode.BarcodeManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			int __ret = __this.SetDefaults ();
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.datalogic.decode']/class[@name='BarcodeManager']/method[@name='setDefaults' and count(parameter)=0]"
		[Register ("setDefaults", "()I", "GetSetDefaultsHandler")]
		public virtual unsafe int SetDefaults ()
		{
			const string __id = "setDefaults.()I";
			// Calls Java setDefaults with no arguments and returns its int result as is.
			var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
			return __rm;
		}

		/// <summary>
		/// Bridge cache for setPropertyInts, which takes two int arrays, like getPropertyInts.
		/// </summary>
		static Delegate? cb_setPropertyInts_arrayIarrayI;
#pragma warning disable 0169
		static Delegate GetSetPropertyInts_arrayIarrayIHandler ()
		{
			if (cb_setPropertyInts_arrayIarrayI == null)
				cb_setPropertyInts_arrayIarrayI = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_I) n_SetPropertyInts_arrayIarrayI);
			return cb_setPropertyInts_arrayIarrayI;
		}

		static int n_SetPropertyInts_arrayIarrayI (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Datalogic.Decode.BarcodeManager __this = global::Java.Lang.Object.GetObject<global::Com.Datalogic.Decode.BarcodeManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			int[]? p0 = (int[]?) global::Android.Runtime.JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (int));
			int[]? p1 = (int[]?) global::Android.Runtime.JNIEnv.GetArray (native_p1, JniHandleOwnership.DoNotTransfer, typeof (int));
			// After the override runs, both arrays are copied back to Java even though this is a
			// setter. The bridge treats every array argument as possibly modified.
			int __ret = __this.SetPropertyInts (p0, p1);
			if (p0 != null)
				global::Android.Runtime.JNIEnv.CopyArray (p0, native_p0);
			if (p1 != null)
				global::Android.Runtime.JNIEnv.CopyArray (p1, native_p1);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.datalogic.decode']/class[@name='BarcodeManager']/method[@name='setPropertyInts' and count(parameter)=2 and parameter[1][@type='int[]'] and parameter[2][@type='int[]']]"
		[Register ("setPropertyInts", "([I[I)I", "GetSetPropertyInts_arrayIarrayIHandler")]
		public virtual unsafe int SetPropertyInts (int[]? p0, int[]? p1)
		{
			const string __id = "setPropertyInts.([I[I)I";
			// New Java copies of both arrays are made. Changes to p0 or p1 after this line do not
			// reach Java during this call.
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			IntPtr native_p1 = JNIEnv.NewArray (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (native_p1);
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				return __rm;
			} finally {
				// Java's contents are copied back into the caller's arrays after the setter too,
				// so any value Java alters in them shows up in p0 or p1.
				if (p0 != null) {
					JNIEnv.CopyArray (native_p0, p0);
					JNIEnv.DeleteLocalRef (native_p0);
				}
				if (p1 != null) {
					JNIEnv.CopyArray (native_p1, p1);
					JNIEnv.DeleteLocalRef (native_p1);
				}
				GC.KeepAlive (p0);
				GC.KeepAlive (p1);
			}
		}

		/// <summary>
		/// Bridge cache for setPropertyStrings, which takes an int array and a String array.
		/// </summary>
		static Delegate? cb_setPropertyStrings_arrayIarrayLjava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetPropertyStrings_arrayIarrayLjava_lang_String_Handler ()
		{
			if (cb_setPropertyStrings_arrayIarrayLjava_lang_String_ == null)
				cb_setPropertyStrings_arrayIarrayLjava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_I) n_SetPropertyStrings_arrayIarrayLjava_lang_String_);
			return cb_setPropertyStrings_arrayIarrayLjava_lang_String_;
		}

		static int n_SetPropertyStrings_arrayIarrayLjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Datalogic.Decode.BarcodeManager __this = global::Java.Lang.Object.GetObject<global::Com.Datalogic.Decode.BarcodeManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			int[]? p0 = (int[]?) global::Android.Runtime.JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (int));
			string[]? p1 = (string[]?) global::Android.Runtime.JNIEnv.GetArray (native_p1, JniHandleOwnership.DoNotTransfer, typeof (string));
			// The string array is copied back after the override, matching the two-way array
			// handling in the other callbacks.
			int __ret = __this.SetPropertyStrings (p0, p1);
			if (p0 != null)
				global::Android.Runtime.JNIEnv.CopyArray (p0, native_p0);
			if (p1 != null)
				global::Android.Runtime.JNIEnv.CopyArray (p1, native_p1);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.datalogic.decode']/class[@name='BarcodeManager']/method[@name='setPropertyStrings' and count(parameter)=2 and parameter[1][@type='int[]'] and parameter[2][@type='java.lang.String[]']]"
		[Register ("setPropertyStrings", "([I[Ljava/lang/String;)I", "GetSetPropertyStrings_arrayIarrayLjava_lang_String_Handler")]
		public virtual unsafe int SetPropertyStrings (int[]? p0, string?[]? p1)
		{
			const string __id = "setPropertyStrings.([I[Ljava/lang/String;)I";
			// The id array is copied the same way as in the other property methods.
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			IntPtr native_p1 = JNIEnv.NewArray (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (native_p1);
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				return __rm;
			} finally {
				if (p0 != null) {
					JNIEnv.CopyArray (native_p0, p0);
					JNIEnv.DeleteLocalRef (native_p0);
				}
				// Any strings Java alters or replaces in the array are copied back into p1.
				if (p1 != null) {
					JNIEnv.CopyArray (native_p1, p1);
					JNIEnv.DeleteLocalRef (native_p1);
				}
				GC.KeepAlive (p0);
				GC.KeepAlive (p1);
			}
		}

		/// <summary>
		/// Bridge cache for the no-argument startDecode overload.
		/// </summary>
		static Delegate? cb_startDecode;
#pragma warning disable 0169
		static Delegate GetStartDecodeHandler ()
		{
			if (cb_startDecode == null)
				cb_startDecode = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_StartDecode);
			return cb_startDecode;
		}

		static int n_StartDecode (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Datalogic.Decode.BarcodeManager __this = global::Java.Lang.Object.GetObject<global::Com.Datalogic.Decode.BarcodeManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Forwards to the parameterless virtual overload.
			int __ret = __this.StartDecode ();
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.datalogic.decode']/class[@name='BarcodeManager']/method[@name='startDecode' and count(parameter)=0]"
		[Register ("startDecode", "()I", "GetStartDecodeHandler")]
		public virtual unsafe int StartDecode ()
		{
			// The "()I" id selects the no-argument Java overload. The int overload below is
			// resolved separately under its own id.
			const string __id = "startDecode.()I";
			var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
			return __rm;
		}

		/// <summary>
		/// A separate cache for the int overload of startDecode. Overloads need their own delegate
		/// fields because their native signatures differ.
		/// </summary>
		static Delegate? cb_startDecode_I;
#pragma warning disable 0169
		static Delegate GetStartDecode_IHandler ()
		{
			if (cb_startDecode_I == null)
				cb_startDecode_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_I) n_StartDecode_I);
			return cb_startDecode_I;
		}

		/// <summary>
		/// The int argument arrives already converted and is passed straight to the matching
		/// virtual overload.
		/// </summary>
		static int n_StartDecode_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Datalogic.Decode.BarcodeManager __this = global::Java.Lang.Object.GetObject<global::Com.Datalogic.Decode.BarcodeManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			int __ret = __this.StartDecode (p0);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.datalogic.decode']/class[@name='BarcodeManager']/method[@name='startDecode' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("startDecode", "(I)I", "GetStartDecode_IHandler")]
		public virtual unsafe int StartDecode (int p0)
		{
			// The "(I)I" signature picks the Java overload that takes an int.
			const string __id = "startDecode.(I)I";
			// No try/finally is needed, because the int is copied into the buffer and no object
			// must be kept alive.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
			return __rm;
		}

		static Delegate? cb_stopDecode;
#pragma warning disable 0169
		static Delegate GetStopDecodeHandler ()
		{
			if (cb_stopDecode == null)
				cb_stopDecode = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_StopDecode);
			return cb_stopDecode;
		}

		/// <summary>
		/// Reverse bridge for stopDecode with no arguments beyond the receiver.
		/// </summary>
		static int n_StopDecode (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Datalogic.Decode.BarcodeManager __this = global::Java.Lang.Object.GetObject<global::Com.Datalogic.Decode.BarcodeManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			int __ret = __this.StopDecode ();
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.datalogic.decode']/class[@name='BarcodeManager']/method[@name='stopDecode' and count(parameter)=0]"
		[Register ("stopDecode", "()I", "GetStopDecodeHandler")]
		public virtual unsafe int StopDecode ()
		{
			const string __id = "stopDecode.()I";
			// Called with a null argument buffer. The result is passed back unchanged.
			var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
			return __rm;
		}

		/// <summary>
		/// A single static table for the Java class. It resolves and caches every field and method
		/// id used above and supplies the peer type for the threshold checks. The JNI class name
		/// must match the one in the class's Register attribute, or calls resolve against a
		/// different class.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/datalogic/decode/BarcodeManager", typeof (BarcodeManager));
	}
}

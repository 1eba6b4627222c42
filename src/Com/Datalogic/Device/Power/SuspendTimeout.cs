/*
 * Exposes a Java enum of suspend timeout values to managed code. Each named constant is a static
 * property that reads the matching Java static field on every access and wraps the result.
 * FromSeconds, ValueOf and Values reach constants through Java static methods, and ToSeconds maps
 * a constant back to a number. All lookups go through the shared _members, keyed by
 * name-plus-signature strings. The class is sealed and its only constructor is internal.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Datalogic.Device.Power
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.datalogic.device.power']/class[@name='SuspendTimeout']"
	[global::Android.Runtime.Register ("com/datalogic/device/power/SuspendTimeout", DoNotGenerateAcw=true)]
	public sealed class SuspendTimeout : global::Java.Lang.Enum
	{


		/// <summary>
		/// Each read fetches the Java static field MINUTES_1 again, using the ID cached under __id,
		/// then wraps the returned local reference, which the wrapping releases.
		/// </summary>
		[global::Android.Runtime.Register ("MINUTES_1")]
		public static global::Com.Datalogic.Device.Power.SuspendTimeout? Minutes1 {
			get {
				const string __id = "MINUTES_1.Lcom/datalogic/device/power/SuspendTimeout;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Datalogic.Device.Power.SuspendTimeout> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Same pattern as Minutes1; the property and the Java field name in __id must both refer
		/// to MINUTES_10.
		/// </summary>
		[global::Android.Runtime.Register ("MINUTES_10")]
		public static global::Com.Datalogic.Device.Power.SuspendTimeout? Minutes10 {
			get {
				const string __id = "MINUTES_10.Lcom/datalogic/device/power/SuspendTimeout;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Datalogic.Device.Power.SuspendTimeout> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("MINUTES_15")]
		public static global::Com.Datalogic.Device.Power.SuspendTimeout? Minutes15 {
			get {
				const string __id = "MINUTES_15.Lcom/datalogic/device/power/SuspendTimeout;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Datalogic.Device.Power.SuspendTimeout> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// The properties follow the string order of the Java field names (MINUTES_10 before
		/// MINUTES_2), not the order of durations.
		/// </summary>
		[global::Android.Runtime.Register ("MINUTES_2")]
		public static global::Com.Datalogic.Device.Power.SuspendTimeout? Minutes2 {
			get {
				const string __id = "MINUTES_2.Lcom/datalogic/device/power/SuspendTimeout;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Datalogic.Device.Power.SuspendTimeout> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("MINUTES_20")]
		public static global::Com.Datalogic.Device.Power.SuspendTimeout? Minutes20 {
			get {
				const string __id = "MINUTES_20.Lcom/datalogic/device/power/SuspendTimeout;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Datalogic.Device.Power.SuspendTimeout> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("MINUTES_3")]
		public static global::Com.Datalogic.Device.Power.SuspendTimeout? Minutes3 {
			get {
				const string __id = "MINUTES_3.Lcom/datalogic/device/power/SuspendTimeout;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Datalogic.Device.Power.SuspendTimeout> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("MINUTES_30")]
		public static global::Com.Datalogic.Device.Power.SuspendTimeout? Minutes30 {
			get {
				const string __id = "MINUTES_30.Lcom/datalogic/device/power/SuspendTimeout;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Datalogic.Device.Power.SuspendTimeout> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("MINUTES_4")]
		public static global::Com.Datalogic.Device.Power.SuspendTimeout? Minutes4 {
			get {
				const string __id = "MINUTES_4.Lcom/datalogic/device/power/SuspendTimeout;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Datalogic.Device.Power.SuspendTimeout> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("MINUTES_5")]
		public static global::Com.Datalogic.Device.Power.SuspendTimeout? Minutes5 {
			get {
				const string __id = "MINUTES_5.Lcom/datalogic/device/power/SuspendTimeout;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Datalogic.Device.Power.SuspendTimeout> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Never is a constant in its own right; the number ToSeconds gives for it is decided in
		/// Java.
		/// </summary>
		[global::Android.Runtime.Register ("NEVER")]
		public static global::Com.Datalogic.Device.Power.SuspendTimeout? Never {
			get {
				const string __id = "NEVER.Lcom/datalogic/device/power/SuspendTimeout;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Datalogic.Device.Power.SuspendTimeout> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// The seconds constants come after the minute ones for the same ordering reason; each read
		/// still costs one JNI field access.
		/// </summary>
		[global::Android.Runtime.Register ("SECONDS_15")]
		public static global::Com.Datalogic.Device.Power.SuspendTimeout? Seconds15 {
			get {
				const string __id = "SECONDS_15.Lcom/datalogic/device/power/SuspendTimeout;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Datalogic.Device.Power.SuspendTimeout> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("SECONDS_30")]
		public static global::Com.Datalogic.Device.Power.SuspendTimeout? Seconds30 {
			get {
				const string __id = "SECONDS_30.Lcom/datalogic/device/power/SuspendTimeout;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Datalogic.Device.Power.SuspendTimeout> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.datalogic.device.power']/class[@name='SuspendTimeout']/method[@name='fromSeconds' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("fromSeconds", "(I)Lcom/datalogic/device/power/SuspendTimeout;", "")]
		public static unsafe global::Com.Datalogic.Device.Power.SuspendTimeout? FromSeconds (int p0)
		{
			const string __id = "fromSeconds.(I)Lcom/datalogic/device/power/SuspendTimeout;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				// A static call: no instance, only the one-int argument buffer.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Datalogic.Device.Power.SuspendTimeout> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.datalogic.device.power']/class[@name='SuspendTimeout']/method[@name='toSeconds' and count(parameter)=0]"
		[Register ("toSeconds", "()I", "")]
		public unsafe int ToSeconds ()
		{
			const string __id = "toSeconds.()I";
				// InvokeAbstractInt32Method always dispatches virtually, so the Java body that
				// belongs to this particular constant runs.
				var __rm = _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
				return __rm;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.datalogic.device.power']/class[@name='SuspendTimeout']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/datalogic/device/power/SuspendTimeout;", "")]
		public static unsafe global::Com.Datalogic.Device.Power.SuspendTimeout? ValueOf (string? p0)
		{
			const string __id = "valueOf.(Ljava/lang/String;)Lcom/datalogic/device/power/SuspendTimeout;";
			// Creates a Java string local reference from p0; a null p0 gives a zero handle, which
			// Java sees as null.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
			// Following Java's enum rules, valueOf needs the exact constant name, for example
			// "MINUTES_5" rather than "Minutes5"; an unknown name or a null makes Java throw.
			return global::Java.Lang.Object.GetObject<global::Com.Datalogic.Device.Power.SuspendTimeout> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Deletes the string reference even when Java throws, so repeated calls do not
				// pile up local references.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.datalogic.device.power']/class[@name='SuspendTimeout']/method[@name='values' and count(parameter)=0]"
		[Register ("values", "()[Lcom/datalogic/device/power/SuspendTimeout;", "")]
		public static unsafe global::Com.Datalogic.Device.Power.SuspendTimeout?[] Values ()
		{
			const string __id = "values.()[Lcom/datalogic/device/power/SuspendTimeout;";
			try {
				// Java's values() returns a fresh array on every call.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				// Builds a managed SuspendTimeout array from the Java array and releases the local
				// array reference; changing the managed array leaves the Java one untouched.
				return (global::Com.Datalogic.Device.Power.SuspendTimeout[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Datalogic.Device.Power.SuspendTimeout));
			} finally {
			}
		}

		/// <summary>
		/// Java class handle from _members, for code in this assembly.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Internal, so code outside this assembly cannot call it; it wraps Java constants that
		/// already exist, such as those returned by the members above.
		/// </summary>
		internal SuspendTimeout (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Per-class lookup for the Java enum's class and for the field and method IDs named by
		/// each __id.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/datalogic/device/power/SuspendTimeout", typeof (SuspendTimeout));

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Gives the base class this class's _members.
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// The same class handle as class_ref, reported to the base class.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			// The managed type recorded in _members for this Java class.
			get { return _members.ManagedPeerType; }
		}
	}
}

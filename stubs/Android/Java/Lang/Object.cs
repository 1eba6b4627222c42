// Stand-in for Java.Lang.Object: a managed peer with a handle in the JavaVM table.
using System;
using System.Linq;
using System.Reflection;
using Android.Runtime;
using Java.Interop;

namespace Java.Lang
{
	/// <summary>
	/// A managed peer kept in the JavaVM table: a managed-only instance gets its handle lazily from
	/// JavaVM.Add on first Handle read, and SetHandle links handle and peer. GetObject maps a
	/// handle back to a peer of the wanted type, the stored object, or a new wrapper (an Invoker
	/// type for interfaces).
	/// </summary>
	[Register("java/lang/Object", DoNotGenerateAcw = true)]
	public class Object : IJavaObject, IJavaPeerable, IDisposable
	{
		static readonly JniPeerMembers _members = new XAPeerMembers("java/lang/Object", typeof(Object));
		IntPtr handle;
		bool ownHandle;

		/// <summary>A managed-only object: it gets a handle (to itself) the first time one is asked for.</summary>
		public Object()
		{
			ownHandle = true;
		}

		public Object(IntPtr handle, JniHandleOwnership transfer)
		{
			if (handle != IntPtr.Zero)
				SetHandle(handle, transfer);
		}

		public IntPtr Handle
		{
			get
			{
				if (handle == IntPtr.Zero && ownHandle)
					SetHandle(JavaVM.Add(this), JniHandleOwnership.DoNotTransfer);
				return handle;
			}
		}

		public JniObjectReference PeerReference => new JniObjectReference(Handle, JniObjectReferenceType.Global);
		public virtual JniPeerMembers JniPeerMembers => _members;
		protected virtual IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;
		protected virtual Type ThresholdType => typeof(Object);
		public Class Class => Class.FromType(GetType());

		protected void SetHandle(IntPtr value, JniHandleOwnership transfer)
		{
			handle = value;
			ownHandle = false;
			if (value != IntPtr.Zero)
				JavaVM.SetPeer(value, this);
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing) { }

		public virtual bool Equals(Object obj) => ReferenceEquals(this, obj);
		/// <summary>
		/// Unlike the Xamarin peer, which calls Java toString(), this gives the stored non-peer
		/// object's ToString, or else the type's full name.
		/// </summary>
		public override string ToString() => JavaVM.FromHandle(handle) is var o && o != null && !ReferenceEquals(o, this) && !(o is Object) ? o.ToString() : GetType().FullName;
		public virtual Object JavaCast() => this;

		public static T GetObject<T>(IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class
			=> GetObject<T>(handle, transfer);

		public static T GetObject<T>(IntPtr handle, JniHandleOwnership transfer) where T : class
			=> (T)GetObject(handle, transfer, typeof(T));

		/// <summary>The managed peer for a handle: the object itself when it is one, else a new peer of
		/// <paramref name="type"/> (or its Invoker for an interface) wrapping the Java-side object.</summary>
		public static object GetObject(IntPtr handle, JniHandleOwnership transfer, Type type)
		{
			if (handle == IntPtr.Zero)
				return null;
			var peer = JavaVM.Peer(handle);
			if (peer != null && type.IsInstanceOfType(peer))
				return peer;
			var obj = JavaVM.FromHandle(handle);
			if (type.IsInstanceOfType(obj))
				return obj;
			if (obj is string s && type.IsAssignableFrom(typeof(String)))
				return new String(s);
			var t = type;
			if (t.IsInterface || t.IsAbstract)
			{
				var reg = t.GetCustomAttribute<RegisterAttribute>();
				var name = reg?.Connector is string c && c.Length > 0 ? c.Split(',')[0].Trim() : t.FullName + "Invoker";
				t = t.Assembly.GetType(name) ?? t.Assembly.GetType(t.FullName + "Invoker")
					?? throw new InvalidCastException($"No invoker for {type.FullName}");
			}
			if (!type.IsAssignableFrom(t))
				throw new InvalidCastException($"Unable to convert instance of type '{JavaVM.ClassNameOf(handle)}' to type '{type.FullName}'.");
			return Activator.CreateInstance(t, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { handle, transfer }, null);
		}

		public static implicit operator Object(string value) => value == null ? null : new String(value);
		public static implicit operator Object(int value) => new Integer(value);
		public static implicit operator Object(long value) => new Long(value);
		public static implicit operator Object(bool value) => new Boolean(value);
		public static implicit operator Object(double value) => new Double(value);
		public static implicit operator Object(float value) => new Float(value);
		public static implicit operator Object(Object[] value) => value == null ? null : new JavaArray<Object>(value);
		public static explicit operator Object[](Object value) => value == null ? null : ((JavaArray<Object>)value).ToArray();
		public static explicit operator string(Object value) => value?.ToString();
		public static explicit operator int(Object value) => ((Integer)value).IntValue();
		public static explicit operator long(Object value) => ((Long)value).LongValue();
		public static explicit operator bool(Object value) => ((Boolean)value).BooleanValue();
		public static explicit operator double(Object value) => ((Double)value).DoubleValue();
	}
}

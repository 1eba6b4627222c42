// Stand-in for Java.Interop's JNI value types (JniObjectReference, JniArgumentValue, IJavaPeerable, JniType).
using System;
using System.Runtime.InteropServices;

namespace Java.Interop
{
	/// <summary>
	/// Models JNI references and argument values over JavaVM's handle table; object arguments hold
	/// a handle and are read back through it, by JNI type letter.
	/// </summary>
	public enum JniObjectReferenceType { Invalid, Local, Global, WeakGlobal }

	public enum JniObjectReferenceOptions { None = 0, Copy = 1, CopyAndDispose = 3 }

	public struct JniObjectReference
	{
		public JniObjectReference(IntPtr handle, JniObjectReferenceType type = JniObjectReferenceType.Local)
		{
			Handle = handle;
			Type = type;
		}

		public IntPtr Handle { get; }
		public JniObjectReferenceType Type { get; }
		public bool IsValid => Handle != IntPtr.Zero;
	}

	[StructLayout(LayoutKind.Explicit)]
	public struct JniArgumentValue
	{
		[FieldOffset(0)] bool z;
		[FieldOffset(0)] sbyte b;
		[FieldOffset(0)] char c;
		[FieldOffset(0)] short s;
		[FieldOffset(0)] int i;
		[FieldOffset(0)] long j;
		[FieldOffset(0)] float f;
		[FieldOffset(0)] double d;
		[FieldOffset(0)] IntPtr l;

		public JniArgumentValue(bool value) : this() { z = value; }
		public JniArgumentValue(sbyte value) : this() { b = value; }
		public JniArgumentValue(char value) : this() { c = value; }
		public JniArgumentValue(short value) : this() { s = value; }
		public JniArgumentValue(int value) : this() { i = value; }
		public JniArgumentValue(long value) : this() { j = value; }
		public JniArgumentValue(float value) : this() { f = value; }
		public JniArgumentValue(double value) : this() { d = value; }
		public JniArgumentValue(IntPtr value) : this() { l = value; }
		public JniArgumentValue(JniObjectReference value) : this() { l = value.Handle; }
		public JniArgumentValue(IJavaPeerable value) : this() { l = value == null ? IntPtr.Zero : value.PeerReference.Handle; }

		internal object ToObject(char kind) => kind switch
		{
			'Z' => z, 'B' => b, 'C' => c, 'S' => s, 'I' => i, 'J' => j, 'F' => f, 'D' => d,
			_ => JavaVM.FromHandle(l),
		};
	}

	public interface IJavaPeerable : IDisposable
	{
		JniObjectReference PeerReference { get; }
		JniPeerMembers JniPeerMembers { get; }
	}

	public sealed class JniType
	{
		/// <summary>
		/// Internal here, unlike Java.Interop's public constructor, and no JNI class lookup is
		/// made.
		/// </summary>
		internal JniType(string name)
		{
			Name = name;
			PeerReference = new JniObjectReference(JavaVM.ToHandle(JavaVM.GetClass(name)), JniObjectReferenceType.Global);
		}

		public string Name { get; }
		public JniObjectReference PeerReference { get; }
	}
}

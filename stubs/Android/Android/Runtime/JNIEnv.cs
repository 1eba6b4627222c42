// Stand-in for Android.Runtime.JNIEnv and JValue: strings, arrays and calls go through the JavaVM handle table.
using System;
using Java.Interop;

namespace Android.Runtime
{
	public struct JValue
	{
		internal JniArgumentValue value;
		public JValue(bool v) { value = new JniArgumentValue(v); }
		public JValue(int v) { value = new JniArgumentValue(v); }
		public JValue(long v) { value = new JniArgumentValue(v); }
		public JValue(float v) { value = new JniArgumentValue(v); }
		public JValue(double v) { value = new JniArgumentValue(v); }
		public JValue(IntPtr v) { value = new JniArgumentValue(v); }
		public JValue(IJavaObject v) { value = new JniArgumentValue(v?.Handle ?? IntPtr.Zero); }
	}

	public static class JNIEnv
	{
		public static IntPtr Handle => IntPtr.Zero;

		public static IntPtr NewString(string text) => JavaVM.ToHandle(text, "java/lang/String");

		/// <summary>
		/// The ownership argument is ignored, so nothing is released, while the real method deletes
		/// the passed reference when ownership is transferred.
		/// </summary>
		public static string GetString(IntPtr handle, JniHandleOwnership transfer = JniHandleOwnership.DoNotTransfer)
			=> JavaVM.FromHandle(handle)?.ToString();

		/// <summary>
		/// Both do nothing here, while the real methods free the JNI reference.
		/// </summary>
		public static void DeleteLocalRef(IntPtr handle) { }
		public static void DeleteGlobalRef(IntPtr handle) { }
		/// <summary>
		/// Returns the same handle, while the real method creates a new global reference.
		/// </summary>
		public static IntPtr NewGlobalRef(IntPtr handle) => handle;

		public static IntPtr ToLocalJniHandle(IJavaObject value) => value?.Handle ?? IntPtr.Zero;
		public static IntPtr ToLocalJniHandle(string value) => NewString(value);

		public static IntPtr NewArray<T>(T[] array) => array == null ? IntPtr.Zero : JavaVM.ToHandle(array.Clone());
		public static IntPtr NewArray(Array array) => array == null ? IntPtr.Zero : JavaVM.ToHandle(array.Clone());

		public static void CopyArray(IntPtr src, Array dest) => Copy(JavaVM.FromHandle(src) as Array, dest);
		public static void CopyArray(Array src, IntPtr dest) => Copy(src, JavaVM.FromHandle(dest) as Array);

		static void Copy(Array src, Array dest)
		{
			if (src == null || dest == null)
				return;
			int n = Math.Min(src.Length, dest.Length);
			for (int i = 0; i < n; i++)
				dest.SetValue(src.GetValue(i), i);
		}

		public static Array GetArray(IntPtr handle, JniHandleOwnership transfer, Type elementType)
		{
			if (!(JavaVM.FromHandle(handle) is Array src))
				return null;
			var result = Array.CreateInstance(elementType, src.Length);
			for (int i = 0; i < src.Length; i++)
			{
				var v = src.GetValue(i);
				if (v != null && !elementType.IsInstanceOfType(v))
					v = Java.Lang.Object.GetObject(JavaVM.ToHandle(v), JniHandleOwnership.DoNotTransfer, elementType);
				result.SetValue(v, i);
			}
			return result;
		}

		public static T[] GetArray<T>(IntPtr handle) => (T[])GetArray(handle, JniHandleOwnership.DoNotTransfer, typeof(T));

		public static IntPtr GetObjectClass(IntPtr handle) => JavaVM.ToHandle(JavaVM.GetClass(JavaVM.ClassNameOf(handle) ?? "java/lang/Object"));
		public static string GetClassNameFromInstance(IntPtr handle) => JavaVM.ClassNameOf(handle);
		/// <summary>
		/// Always true whatever the class, while the real method checks the object's class.
		/// </summary>
		public static bool IsInstanceOf(IntPtr handle, IntPtr classHandle) => true;
		public static IntPtr FindClass(string name) => JavaVM.ToHandle(JavaVM.GetClass(name.Replace('.', '/')));

		/// <summary>A method id is the handle of its "name.(signature)" id string, with the class it was looked up on.</summary>
		public static IntPtr GetMethodID(IntPtr classHandle, string name, string signature)
			=> JavaVM.ToHandle(new MethodId((JavaVM.FromHandle(classHandle) as JavaClass)?.Name, name + "." + signature));

		sealed class MethodId
		{
			public MethodId(string cls, string id) { Class = cls; Id = id; }
			public readonly string Class, Id;
		}

		static unsafe object Call(IntPtr self, IntPtr methodId, JValue* args)
		{
			var m = (MethodId)JavaVM.FromHandle(methodId);
			return JavaVM.Invoke(m.Class, self, m.Id, JavaVM.Arguments(m.Id, (JniArgumentValue*)args));
		}

		public static unsafe void CallVoidMethod(IntPtr self, IntPtr methodId, JValue* args) => Call(self, methodId, args);
		public static unsafe void CallVoidMethod(IntPtr self, IntPtr methodId) => Call(self, methodId, null);
		public static unsafe IntPtr CallObjectMethod(IntPtr self, IntPtr methodId, JValue* args)
		{
			var m = (MethodId)JavaVM.FromHandle(methodId);
			var r = Call(self, methodId, args);
			return r is IJavaObject o ? o.Handle : JavaVM.ToHandle(r, JavaVM.ReturnClass(m.Id));
		}
		public static unsafe IntPtr CallObjectMethod(IntPtr self, IntPtr methodId) => CallObjectMethod(self, methodId, null);
		public static unsafe int CallIntMethod(IntPtr self, IntPtr methodId, JValue* args) => Convert.ToInt32(Call(self, methodId, args));
		public static unsafe bool CallBooleanMethod(IntPtr self, IntPtr methodId, JValue* args) => Convert.ToBoolean(Call(self, methodId, args));
	}
}

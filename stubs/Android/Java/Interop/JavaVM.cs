// Stand-in for the Java VM behind JNI: a table of handles to objects, and the registry of stand-in Java classes
// (the device SDK stand-ins register a handler per Java class name; bound calls are dispatched to it).
using System;
using System.Collections.Generic;
using System.Linq;

namespace Java.Interop
{
	/// <summary>Handles a call on a stand-in Java class: <paramref name="self"/> is null for statics and
	/// constructors; <paramref name="id"/> is "name.(signature)" ("&lt;init&gt;.(...)V" for a constructor, which
	/// returns the new Java object) or "FIELD.Ltype;" for a field (no args: get, one arg: set).</summary>
	public delegate object JavaClassHandler(object self, string id, object[] args);

	/// <summary>A Java-side object that answers its own instance calls ("name.(signature)" ids, fields as for
	/// <see cref="JavaClassHandler"/>); it is asked before any handler registered for its class.</summary>
	public interface IJavaStandIn
	{
		object Invoke(string id, object[] args);
	}

	public sealed class JavaClass
	{
		public JavaClass(string name) { Name = name; }
		public string Name { get; }
		public override string ToString() => Name;
	}

	public static class JavaVM
	{
		static readonly object gate = new object();
		static readonly Dictionary<IntPtr, object> objects = new Dictionary<IntPtr, object>();
		static readonly Dictionary<object, IntPtr> handles = new Dictionary<object, IntPtr>(ReferenceEqualityComparer.Instance);
		static readonly Dictionary<IntPtr, IJavaPeerable> peers = new Dictionary<IntPtr, IJavaPeerable>();
		static readonly Dictionary<IntPtr, string> classOf = new Dictionary<IntPtr, string>();
		static readonly Dictionary<string, JavaClassHandler> handlers = new Dictionary<string, JavaClassHandler>();
		static readonly Dictionary<string, JavaClass> classes = new Dictionary<string, JavaClass>();
		static long next;

		/// <summary>Registers the stand-in for a Java class, e.g. "com/datalogic/decode/BarcodeManager".</summary>
		public static void RegisterClass(string javaClass, JavaClassHandler handler)
		{
			lock (gate) handlers[javaClass] = handler;
		}

		public static JavaClass GetClass(string name)
		{
			lock (gate)
			{
				if (!classes.TryGetValue(name, out var c))
					classes[name] = c = new JavaClass(name);
				return c;
			}
		}

		/// <summary>The handle of a Java-side object (one handle per object, kept for the run).</summary>
		public static IntPtr ToHandle(object value, string javaClass = null)
		{
			if (value == null)
				return IntPtr.Zero;
			if (value is IJavaPeerable p && p.PeerReference.Handle != IntPtr.Zero)
				return p.PeerReference.Handle;
			return Add(value, javaClass);
		}

		internal static IntPtr Add(object value, string javaClass = null)
		{
			lock (gate)
			{
				if (!handles.TryGetValue(value, out var h))
				{
					h = new IntPtr(++next);
					handles[value] = h;
					objects[h] = value;
				}
				if (javaClass != null && !classOf.ContainsKey(h))
					classOf[h] = javaClass;
				return h;
			}
		}

		public static object FromHandle(IntPtr handle)
		{
			if (handle == IntPtr.Zero)
				return null;
			lock (gate)
				return objects.TryGetValue(handle, out var o) ? o : null;
		}

		/// <summary>A managed peer of type <typeparamref name="T"/> for a Java-side object (for stand-ins that call back).</summary>
		public static T ToManaged<T>(object javaObject) where T : class
			=> javaObject as T ?? Java.Lang.Object.GetObject<T>(ToHandle(javaObject), Android.Runtime.JniHandleOwnership.DoNotTransfer);

		public static string ClassNameOf(IntPtr handle)
		{
			lock (gate)
				if (classOf.TryGetValue(handle, out var c))
					return c;
			var o = FromHandle(handle);
			return o is JavaClass ? "java/lang/Class" : o is string ? "java/lang/String" : o?.GetType().FullName;
		}

		internal static IJavaPeerable Peer(IntPtr handle)
		{
			lock (gate)
				return peers.TryGetValue(handle, out var p) ? p : null;
		}

		internal static void SetPeer(IntPtr handle, IJavaPeerable peer)
		{
			lock (gate) peers[handle] = peer;
		}

		/// <summary>Dispatches a call to the handler of the object's own class, else of the declaring class.</summary>
		public static object Invoke(string declaringClass, IntPtr self, string id, object[] args)
		{
			var target = FromHandle(self);
			if (target is IJavaStandIn standIn)
				return standIn.Invoke(id, args ?? Array.Empty<object>());
			JavaClassHandler handler = null;
			lock (gate)
			{
				if (self != IntPtr.Zero && classOf.TryGetValue(self, out var own))
					handlers.TryGetValue(own, out handler);
				if (handler == null)
					handlers.TryGetValue(declaringClass, out handler);
			}
			if (handler == null)
				throw new Java.Lang.UnsupportedOperationException($"No stand-in for Java class {declaringClass} ({id})");
			return handler(target, id, args ?? Array.Empty<object>());
		}

		/// <summary>The Java class named by a return type in a signature ("...)Lcom/x/Y;" gives "com/x/Y").</summary>
		internal static string ReturnClass(string id)
		{
			int i = id.LastIndexOf(')');
			var t = i < 0 ? id.Substring(id.IndexOf('.') + 1) : id.Substring(i + 1);
			return t.StartsWith("L") && t.EndsWith(";") ? t.Substring(1, t.Length - 2) : null;
		}

		/// <summary>The JNI type letters of the parameters in "name.(sig)ret" ('L' for objects and arrays).</summary>
		internal static List<char> ParameterKinds(string signature)
		{
			var kinds = new List<char>();
			int i = signature.IndexOf('(') + 1;
			while (i > 0 && i < signature.Length && signature[i] != ')')
			{
				char c = signature[i];
				if (c == '[')
				{
					while (signature[i] == '[') i++;
					if (signature[i] == 'L') i = signature.IndexOf(';', i);
					kinds.Add('L');
				}
				else if (c == 'L') { i = signature.IndexOf(';', i); kinds.Add('L'); }
				else kinds.Add(c);
				i++;
			}
			return kinds;
		}

		internal static unsafe object[] Arguments(string signature, JniArgumentValue* args)
		{
			var kinds = ParameterKinds(signature);
			var result = new object[kinds.Count];
			for (int i = 0; i < kinds.Count && args != null; i++)
				result[i] = args[i].ToObject(kinds[i]);
			return result;
		}
	}
}

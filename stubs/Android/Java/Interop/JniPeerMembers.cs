// Stand-in for Java.Interop.JniPeerMembers: the bound members of one Java class, dispatched through JavaVM.
using System;

namespace Java.Interop
{
	public class JniPeerMembers
	{
		public JniPeerMembers(string jniPeerTypeName, Type managedPeerType)
		{
			JniPeerTypeName = jniPeerTypeName;
			ManagedPeerType = managedPeerType;
			JniPeerType = new JniType(jniPeerTypeName);
			InstanceMethods = new JniInstanceMethods(this);
			StaticMethods = new JniStaticMethods(this);
			InstanceFields = new JniInstanceFields(this);
			StaticFields = new JniStaticFields(this);
		}

		public string JniPeerTypeName { get; }
		public Type ManagedPeerType { get; }
		public JniType JniPeerType { get; }
		public JniInstanceMethods InstanceMethods { get; }
		public JniStaticMethods StaticMethods { get; }
		public JniInstanceFields InstanceFields { get; }
		public JniStaticFields StaticFields { get; }

		internal object Call(IJavaPeerable self, string id, object[] args)
		{
			var h = self?.PeerReference.Handle ?? IntPtr.Zero;
			return JavaVM.Invoke(JniPeerTypeName, h, id, args);
		}

		internal unsafe object Call(IJavaPeerable self, string id, JniArgumentValue* args) => Call(self, id, JavaVM.Arguments(id, args));

		internal static JniObjectReference Reference(object value, string id)
			=> new JniObjectReference(value is IJavaPeerable p ? p.PeerReference.Handle : JavaVM.ToHandle(value, JavaVM.ReturnClass(id)));

		public sealed unsafe class JniInstanceMethods
		{
			readonly JniPeerMembers m;
			internal JniInstanceMethods(JniPeerMembers members) { m = members; }

			public JniObjectReference StartCreateInstance(string constructorSignature, Type declaringType, JniArgumentValue* parameters)
			{
				// The constructor runs here, through JavaVM.Invoke with the "<init>." id.
				// Java.Interop only allocates the object in this step and runs the constructor in
				// FinishCreateInstance.
				var id = "<init>." + constructorSignature;
				var obj = JavaVM.Invoke(m.JniPeerTypeName, IntPtr.Zero, id, JavaVM.Arguments(id, parameters));
				return new JniObjectReference(JavaVM.ToHandle(obj ?? new object(), m.JniPeerTypeName));
			}

			/// <summary>
			/// The body is empty because the object was already constructed in StartCreateInstance.
			/// </summary>
			public void FinishCreateInstance(string constructorSignature, IJavaPeerable self, JniArgumentValue* parameters) { }

			/// <summary>
			/// Virtual, abstract and nonvirtual calls all go through the same Call, so a nonvirtual
			/// call does not bypass overrides as it would under JNI.
			/// </summary>
			public void InvokeVirtualVoidMethod(string id, IJavaPeerable self, JniArgumentValue* args) => m.Call(self, id, args);
			public void InvokeAbstractVoidMethod(string id, IJavaPeerable self, JniArgumentValue* args) => m.Call(self, id, args);
			public void InvokeNonvirtualVoidMethod(string id, IJavaPeerable self, JniArgumentValue* args) => m.Call(self, id, args);
			public bool InvokeVirtualBooleanMethod(string id, IJavaPeerable self, JniArgumentValue* args) => Convert.ToBoolean(m.Call(self, id, args));
			public bool InvokeAbstractBooleanMethod(string id, IJavaPeerable self, JniArgumentValue* args) => Convert.ToBoolean(m.Call(self, id, args));
			public int InvokeVirtualInt32Method(string id, IJavaPeerable self, JniArgumentValue* args) => Convert.ToInt32(m.Call(self, id, args));
			public int InvokeAbstractInt32Method(string id, IJavaPeerable self, JniArgumentValue* args) => Convert.ToInt32(m.Call(self, id, args));
			public long InvokeVirtualInt64Method(string id, IJavaPeerable self, JniArgumentValue* args) => Convert.ToInt64(m.Call(self, id, args));
			public JniObjectReference InvokeVirtualObjectMethod(string id, IJavaPeerable self, JniArgumentValue* args) => Reference(m.Call(self, id, args), id);
			public JniObjectReference InvokeAbstractObjectMethod(string id, IJavaPeerable self, JniArgumentValue* args) => Reference(m.Call(self, id, args), id);
		}

		public sealed unsafe class JniStaticMethods
		{
			readonly JniPeerMembers m;
			internal JniStaticMethods(JniPeerMembers members) { m = members; }

			public void InvokeVoidMethod(string id, JniArgumentValue* args) => m.Call(null, id, args);
			public bool InvokeBooleanMethod(string id, JniArgumentValue* args) => Convert.ToBoolean(m.Call(null, id, args));
			public int InvokeInt32Method(string id, JniArgumentValue* args) => Convert.ToInt32(m.Call(null, id, args));
			public long InvokeInt64Method(string id, JniArgumentValue* args) => Convert.ToInt64(m.Call(null, id, args));
			public JniObjectReference InvokeObjectMethod(string id, JniArgumentValue* args) => Reference(m.Call(null, id, args), id);
		}

		public sealed class JniInstanceFields
		{
			readonly JniPeerMembers m;
			internal JniInstanceFields(JniPeerMembers members) { m = members; }

			/// <summary>
			/// Field reads and writes go through JavaVM.Invoke with the field id, the same path as
			/// method calls. A null argument array marks a read, and a one-element array carries
			/// the value to set.
			/// </summary>
			public JniObjectReference GetObjectValue(string id, IJavaPeerable self) => Reference(m.Call(self, id, (object[])null), id);
			public int GetInt32Value(string id, IJavaPeerable self) => Convert.ToInt32(m.Call(self, id, (object[])null));
			public bool GetBooleanValue(string id, IJavaPeerable self) => Convert.ToBoolean(m.Call(self, id, (object[])null));
			public void SetValue(string id, IJavaPeerable self, JniObjectReference value) => m.Call(self, id, new[] { JavaVM.FromHandle(value.Handle) });
			public void SetValue(string id, IJavaPeerable self, int value) => m.Call(self, id, new object[] { value });
			public void SetValue(string id, IJavaPeerable self, bool value) => m.Call(self, id, new object[] { value });
		}

		public sealed class JniStaticFields
		{
			readonly JniPeerMembers m;
			internal JniStaticFields(JniPeerMembers members) { m = members; }

			public JniObjectReference GetObjectValue(string id) => Reference(m.Call(null, id, (object[])null), id);
			public int GetInt32Value(string id) => Convert.ToInt32(m.Call(null, id, (object[])null));
			public bool GetBooleanValue(string id) => Convert.ToBoolean(m.Call(null, id, (object[])null));
			public string GetStringValue(string id) => m.Call(null, id, (object[])null)?.ToString();
		}
	}
}

// Stand-in for Android.Runtime (Mono.Android's JNI glue): attributes, handle ownership, IJavaObject, XAPeerMembers.
using System;
using Java.Interop;

namespace Android.Runtime
{
	public enum JniHandleOwnership { DoNotTransfer = 0, TransferLocalRef = 1, TransferGlobalRef = 2 }

	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Constructor | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Enum, AllowMultiple = false)]
	public sealed class RegisterAttribute : Attribute
	{
		public RegisterAttribute(string name) { Name = name; }
		public RegisterAttribute(string name, string signature, string connector) : this(name) { Signature = signature; Connector = connector; }
		public string Name { get; }
		public string Signature { get; set; }
		public string Connector { get; set; }
		public bool DoNotGenerateAcw { get; set; }
		public int ApiSince { get; set; }
	}

	[AttributeUsage(AttributeTargets.All)]
	public sealed class PreserveAttribute : Attribute
	{
		public bool AllMembers { get; set; }
		public bool Conditional { get; set; }
	}

	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Enum | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
	public sealed class GeneratedEnumAttribute : Attribute { }

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class IntDefinitionAttribute : Attribute
	{
		public IntDefinitionAttribute(string constantMember) { }
		public string JniField { get; set; }
	}

	public interface IJavaObject : IDisposable
	{
		IntPtr Handle { get; }
	}

	public class XAPeerMembers : JniPeerMembers
	{
		public XAPeerMembers(string jniPeerTypeName, Type managedPeerType) : base(jniPeerTypeName, managedPeerType) { }
		public XAPeerMembers(string jniPeerTypeName, Type managedPeerType, bool isInterface) : base(jniPeerTypeName, managedPeerType) { }
	}

	public static class JNINativeWrapper
	{
		/// <summary>
		/// Returns the delegate unchanged, while the real method wraps it so that an exception
		/// thrown inside goes to AndroidEnvironment's unhandled-exception handling.
		/// </summary>
		public static Delegate CreateDelegate(Delegate dlg) => dlg;
	}

	public static class Extensions
	{
		public static TResult JavaCast<TResult>(this IJavaObject instance) where TResult : class, IJavaObject
			=> instance == null ? null : instance as TResult ?? Java.Lang.Object.GetObject<TResult>(instance.Handle, JniHandleOwnership.DoNotTransfer);
	}
}

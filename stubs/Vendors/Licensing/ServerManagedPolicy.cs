// Stand-in for Google Play licensing (Google.Android.Vending.Licensing): the policy always refuses.
using System;

namespace Google.Android.Vending.Licensing
{
	public interface IObfuscator
	{
	}

	public enum PolicyResponse { Licensed, NotLicensed, Retry }

	public class ResponseData
	{
		public string UserId { get; set; }
	}

	public class ServerManagedPolicy
	{
		protected ServerManagedPolicy(IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer)
		{
		}

		public ServerManagedPolicy(global::Android.Content.Context context, IObfuscator obfuscator)
		{
		}

		/// <summary>Whatever the server said, access stays refused.</summary>
		public virtual void ProcessServerResponse(PolicyResponse response, ResponseData rawData)
		{
		}

		public virtual bool AllowAccess() => false;
	}
}

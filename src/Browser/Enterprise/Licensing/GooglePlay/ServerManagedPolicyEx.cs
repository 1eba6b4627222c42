/*
 * Google Play licensing policy that, after the base policy processes each server response, passes
 * the response's user id to a callback supplied at construction. The IntPtr constructor serves
 * runtime-created instances and leaves the callback unset.
 */
using System;

using Android.Content;
using Google.Android.Vending.Licensing;

namespace Lanrabex.Browser.Enterprise.Licensing.GooglePlay
{
	internal class ServerManagedPolicyEx : ServerManagedPolicy
	{
		private readonly Action<string> receiveUserId;

		protected ServerManagedPolicyEx(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public ServerManagedPolicyEx(Action<string> receiveUserId, Context context, IObfuscator obfuscator) : base(context, obfuscator)
		{
			this.receiveUserId = receiveUserId;
		}

		public override void ProcessServerResponse(PolicyResponse response, ResponseData rawData)
		{
			base.ProcessServerResponse(response, rawData);
			this.receiveUserId(rawData.UserId);
		}
	}
}

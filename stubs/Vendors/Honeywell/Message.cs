// Stand-in for the Honeywell binding's com.honeywell.Message: the parcel passed to and returned by IExecutor.
using System;
using Android.Runtime;

namespace Com.Honeywell
{
	[Register("com/honeywell/Message", DoNotGenerateAcw = true)]
	public class Message : Java.Lang.Object
	{
		public Message() { }
		protected Message(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
	}
}

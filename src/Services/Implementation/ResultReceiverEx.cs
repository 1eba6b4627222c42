/*
 * Result receiver that passes the result code reported by the input method on to a managed Action.
 */
using Android.Content;
using Android.Views;
using Android.Views.InputMethods;
using Java.Lang;
using System;
using Android.OS;
using Android.Runtime;

namespace Lanrabex.Services.Implementation
{
	class ResultReceiverEx : ResultReceiver
	{
		private readonly Action<int> realAction;

		/// <summary>
		/// The runtime uses this constructor to wrap an existing Java object; realAction stays
		/// unset.
		/// </summary>
		public ResultReceiverEx(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public ResultReceiverEx(Handler handler, Action<int> realAction) : base(handler)
		{
			this.realAction = realAction;
		}

		protected override void OnReceiveResult(int resultCode, Bundle resultData)
		{
			base.OnReceiveResult(resultCode, resultData);
			realAction(resultCode);
		}
	}
}

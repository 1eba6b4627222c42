// Stand-in for android.os.ResultReceiver: Send calls OnReceiveResult on the handler's loop (or at once without a handler).
namespace Android.OS
{
	public class ResultReceiver : Java.Lang.Object, IParcelable
	{
		readonly Handler handler;
		public ResultReceiver(Handler handler) { this.handler = handler; }
		protected virtual void OnReceiveResult(int resultCode, Bundle resultData) { }
		public void Send(int resultCode, Bundle resultData)
		{
			if (handler != null) handler.Post(() => OnReceiveResult(resultCode, resultData));
			else OnReceiveResult(resultCode, resultData);
		}
	}
}

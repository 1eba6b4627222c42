// Stand-in for android.content.ActivityNotFoundException.
namespace Android.Content
{
	public class ActivityNotFoundException : Java.Lang.RuntimeException
	{
		public ActivityNotFoundException() { }
		public ActivityNotFoundException(string message) : base(message) { }
	}
}

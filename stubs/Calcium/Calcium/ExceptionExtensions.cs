// Stands in for the Calcium extension that hands a .NET exception to Android's log as a Java Throwable.
namespace Calcium
{
	public static class ExceptionExtensions
	{
		public static Java.Lang.Throwable ToThrowable(this System.Exception exception) => Java.Lang.Throwable.FromException(exception);
	}
}

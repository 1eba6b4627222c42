// The start: does the Android host's part for the app (see ../../README.md). Filled in by the start issue.
namespace AndroidHost
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			System.Console.WriteLine("The Android host stand-in cannot launch the app yet.");
			return 1;
		}
	}
}

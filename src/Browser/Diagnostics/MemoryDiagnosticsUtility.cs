using System;
using System.Threading;
using Calcium;
using Lanrabex.Browser.MemoryModel;

namespace Lanrabex.Browser.Diagnostics
{
	/// <summary>
	/// Once started, writes the app's memory use to the log every ten seconds.
	/// </summary>
	static class MemoryDiagnosticsUtility
	{
		static Timer timer;

		public static bool Running => timer != null;

		public static void Start()
		{
			timer ??= new Timer(_ => Logger.Info($"Memory: {GC.GetTotalMemory(false) / 1048576} MB managed, {MemoryMonitor.GetAvailableMemoryMB()} MB available"), null, 0, 10000);
		}
	}
}

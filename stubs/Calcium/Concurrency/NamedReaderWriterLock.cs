// Stands in for Calcium's named lock helper: one lock per name, e.g. per host or file name. The
// locks have no thread affinity, so a holder may await before releasing.
using System.Collections.Concurrent;
using System.Threading;

namespace Calcium.Concurrency
{
	public class NamedReaderWriterLock
	{
		readonly ConcurrentDictionary<string, Lock> locks = new();

		public Lock GetLock(string name) => locks.GetOrAdd(name ?? string.Empty, _ => new Lock());

		public sealed class Lock
		{
			readonly SemaphoreSlim writer = new(1, 1);

			public void EnterWriteLock() => writer.Wait();

			public void ExitWriteLock() => writer.Release();
		}
	}
}

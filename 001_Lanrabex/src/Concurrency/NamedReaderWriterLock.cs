using System.Collections.Generic;
using System.Threading;

namespace Lanrabex.Concurrency
{
	/// <summary>
	/// One reader-writer lock per name (e.g. per host), made on first use and kept.
	/// </summary>
	public class NamedReaderWriterLock
	{
		readonly Dictionary<string, ReaderWriterLockSlim> locks = new Dictionary<string, ReaderWriterLockSlim>();

		public ReaderWriterLockSlim GetLock(string name)
		{
			lock (locks)
			{
				if (!locks.TryGetValue(name, out ReaderWriterLockSlim result))
					locks[name] = result = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);
				return result;
			}
		}
	}
}

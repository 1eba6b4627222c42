/*
 * Holds a labelled memory-usage reading that only this assembly can create and nothing can change.
 */
using System;

namespace Lanrabex.Browser.MemoryModel
{
	public class MemoryCheckpoint
	{
		internal MemoryCheckpoint(String text, Int64 memoryUsage)
		{
			Text = text;
			MemoryUsage = memoryUsage;
		}

		public String Text
		{ get; private set; }

		public Int64 MemoryUsage
		{ get; private set; }
	}
}

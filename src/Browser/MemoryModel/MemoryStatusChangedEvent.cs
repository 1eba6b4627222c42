/*
 * Message announcing a memory status change: the new status is the payload passed to the base,
 * carried with the previous status and the available megabytes.
 */
using System;
using Calcium;
using Calcium.Messaging;

namespace Lanrabex.Browser.MemoryModel
{
	internal class MemoryStatusChangedEvent : MessageBase<MemoryStatus>
	{
		public MemoryStatus PreviousStatus
		{ get; private set; }

		public Int32 AvailableMemoryMB
		{ get; private set; }

		public MemoryStatusChangedEvent(Object sender, MemoryStatus newStatus, MemoryStatus previousStatus, Int32 availableMemoryMB) : base(sender, newStatus)
		{
			PreviousStatus = previousStatus;
			AvailableMemoryMB = availableMemoryMB;
		}
	}
}

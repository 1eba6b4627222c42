using System;

namespace Lanrabex.Data
{
	/// <summary>
	/// Raised when no row of the type's table has the requested primary key.
	/// </summary>
	public class RecordNotFoundException : Exception
	{
		public RecordNotFoundException(Type recordType, object id)
			: base($"No {recordType?.Name} record with id {id}.")
		{
			RecordType = recordType;
			Id = id;
		}

		public Type RecordType { get; }

		public object Id { get; }
	}
}

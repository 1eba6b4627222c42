/*
 * Whether an object exists in the database, and its integer database id.
 */
namespace Lanrabex.Data
{
	public interface IDatabaseObject
	{
		bool ExistsInDatabase { get; }
		int DatabaseId { get; }
	}
}

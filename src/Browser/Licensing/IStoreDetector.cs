/*
 * Reports a StoreId, where Unknown is zero and so is the default value.
 */
namespace Lanrabex.Browser.Licensing
{
	interface IStoreDetector
	{
		StoreId StoreId { get; }
	}

	public enum StoreId
	{
		Unknown = 0,
		GooglePlay = 1,
		Amazon = 2,
	}
}

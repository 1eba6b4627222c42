// Stands in for Calcium's state equality contract.
namespace Calcium
{
	/// <summary>Compares the saved state of two objects rather than their identity.</summary>
	public interface IStateEquatable
	{
		bool IsStateEqual(object other);
	}

	public interface IStateEquatable<in T> : IStateEquatable
	{
		bool IsStateEqual(T other);
	}
}

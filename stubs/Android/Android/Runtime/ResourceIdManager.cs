// Stand-in for Android.Runtime.ResourceIdManager: resource ids are final here, nothing to update.
namespace Android.Runtime
{
	public static class ResourceIdManager
	{
		public static void UpdateIdValues() { }
	}
}

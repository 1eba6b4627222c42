// Stand-in for java.io.Serializable.
namespace Java.IO
{
	public interface ISerializable : Android.Runtime.IJavaObject { }
}

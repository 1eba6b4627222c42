// Stands in for Calcium's XML conversion contract.
using System.Xml.Linq;

namespace Calcium.IO
{
	/// <summary>An object that writes its state to, and reads it back from, an XElement.</summary>
	public interface IXmlConvertible
	{
		XElement ToXElement();
		void FromXElement(XElement element);
	}
}

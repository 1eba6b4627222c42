/*
 * Holds one named post-scan action that can round-trip through XML. ToXElement writes a root
 * element carrying a class version and the name. The XElement constructor and the explicit
 * IXmlConvertible method both read it back through one shared routine.
 */
using Calcium;
using Calcium.IO;
using System;
using System.Xml.Linq;
using System.Reflection;

namespace Lanrabex.Browser.Enterprise
{
	[Serializable]
	[Obfuscation(Exclude = true, Feature = "renaming")]
	public class PostScanAction : IXmlConvertible
	{
		private const int classVersion = 1;
		private readonly string rootElementName = "PostScanAction";

		public PostScanAction()
		{
		}

		public PostScanAction(XElement element)
		{
			AssertArg.IsNotNull(element, "element");
			this.FromXElementCore(element);
		}

		void IXmlConvertible.FromXElement(XElement element)
		{
			AssertArg.IsNotNull(element, "element");

			this.FromXElementCore(element);
		}

		private void FromXElementCore(XElement element)
		{
			// Accepts either a parent that contains the PostScanAction element or that element
			// itself.
			var root = element.Element(this.rootElementName) ?? element;

			// The explicit int conversion throws when ClassVersion is absent, so input must
			// include it.
			int version = (int)root.Element("ClassVersion");

			this.Name = (string)root.Element("Name");
		}

		public XElement ToXElement()
		{
			return new XElement(this.rootElementName,
				new XElement("ClassVersion", classVersion),
				new XElement("Name", this.Name));
		}

		public string Name { get; set; }
	}
}

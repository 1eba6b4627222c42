/*
 * Parses a receipt XML document by taking the first child element at each of three levels below
 * the root and reading its Id and PurchasePrice attributes. A missing level or attribute throws a
 * NullReferenceException.
 */
using System;
using System.Linq;
using System.Xml.Linq;

namespace Lanrabex.Browser.Licensing
{
	internal class InAppPurchaseReceipt
	{
		public string Id { get; private set; }

		public string Price { get; private set; }

		internal static InAppPurchaseReceipt Parse(string receiptXml)
		{
			var document = XDocument.Parse(receiptXml);
			var fulfillment = document.Root.Elements().FirstOrDefault();
			var purchase = fulfillment.Elements().FirstOrDefault();
			var provider = purchase.Elements().FirstOrDefault();

			var id = provider.Attribute("Id").Value;
			var price = provider.Attribute("PurchasePrice").Value;
			return new InAppPurchaseReceipt
			{
				Id = id,
				Price = price
			};
		}

		public static string GetCurrencyCode(string currencySymbol)
		{
			return "USD";
		}
	}
}

/*
 * Product kinds. Durable is 0 here, while Licensing.ProductType makes Consumable 0.
 */
using System.Reflection;

namespace Lanrabex.InAppPurchasing
{
    [Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public enum ProductType
	{
		Durable,
		Consumable
	}
}

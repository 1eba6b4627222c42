/*
 * Product kinds. Consumable is 0 here, while InAppPurchasing.ProductType makes Durable 0.
 */
using System.Reflection;

namespace Lanrabex.Licensing
{
    [Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
    public enum ProductType
	{
		Consumable,
		Durable
	}
}

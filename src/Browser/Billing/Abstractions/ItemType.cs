using System; namespace Lanrabex.Browser.Billing.Abstractions{public enum ItemType{InAppPurchase, Subscription}}

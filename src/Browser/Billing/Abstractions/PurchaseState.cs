using System; namespace Lanrabex.Browser.Billing.Abstractions{public enum PurchaseState{Purchased, Canceled, Refunded, Purchasing, Failed, Restored, Deferred, FreeTrial, PaymentPending, Unknown}}

using System; namespace Lanrabex.Browser.Billing.Abstractions{public enum ConsumptionState{NoYetConsumed, Consumed}}

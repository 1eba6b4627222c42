using System; namespace Lanrabex.BackgroundTransferral{public interface IBackgroundTransferOperationPriority{BackgroundTransferPriority Priority{get;set;}}}

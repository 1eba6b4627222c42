using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Calcium;
using Lanrabex.Licensing;
using Lanrabex.ServiceModel;

namespace Lanrabex.Browser.Services
{
	/// <summary>
	/// Add-ins are products of the in-app purchase service: owned only when the store says so.
	/// </summary>
	class AddInService : ServiceBase, IAddInService
	{
		readonly List<AddInBase> addIns = new List<AddInBase>();

		public Task<bool> OwnsAddIn(string addInId)
			=> Task.FromResult(Dependency.Resolve<IInAppPurchaseService>().OwnsProduct(addIns.FirstOrDefault(x => x.Id == addInId)?.ProductId ?? addInId));

		public Task<IEnumerable<AddInBase>> GetAddIns() => Task.FromResult<IEnumerable<AddInBase>>(addIns.ToList());

		public Task PurchaseAddIn(string productId) => Dependency.Resolve<IInAppPurchaseService>().PurchaseProductAsync(productId);

		public Task Refresh() => Task.CompletedTask;

		/// <summary>The ids of the add-ins the app checks for.</summary>
		public static class AddInNames
		{
			public const string TextToSpeechControl = nameof(TextToSpeechControl);
		}
	}
}

/*
 * Async add-ins: checks ownership by id, lists add-ins, purchases by product id and refreshes.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Lanrabex.Browser.Services
{
	internal interface IAddInService
	{
		Task<bool> OwnsAddIn(string addInId);
		Task<IEnumerable<AddInBase>> GetAddIns();
		Task PurchaseAddIn(string productId);
		Task Refresh();
	}
}

/*
 * Deletes autofill data in two awaited steps: first the HTML forms stored in the browser database,
 * then the browser service's saved form data. Both services are resolved each time it runs.
 */
using System;
using System.Threading.Tasks;
using Calcium;
using Lanrabex.Browser.Data;
using Lanrabex.Browser.Services;

namespace Lanrabex.Browser.Settings.DataDeletion
{
	internal class AutofillDeletionStrategy : IDeletionStrategy
	{
		public async Task DeleteAsync()
		{
			IBrowserDatabase browserDatabase = Dependency.Resolve<IBrowserDatabase>();
			await browserDatabase.DeleteHtmlForms();

			IBrowserService browserService = Dependency.Resolve<IBrowserService>();
			await browserService.DeleteSavedFormDataAsync();
		}

		public DataDeletionTarget Target { get; } = DataDeletionTarget.AutofillFormData;
	}
}

using System;
using System.Threading.Tasks;
using Calcium;
using Lanrabex.Browser.Data;
using Lanrabex.Browser.Services;

namespace Lanrabex.Browser.Settings.DataDeletion
{
	internal class PasswordsDeletionStrategy : IDeletionStrategy
	{
		public async Task DeleteAsync()
		{
			IBrowserDatabase browserDatabase = Dependency.Resolve<IBrowserDatabase>();
			await browserDatabase.DeleteHtmlForms();

			IBrowserService browserService = Dependency.Resolve<IBrowserService>();
			await browserService.DeleteUsernameAndPasswordsAsync();
		}

		public DataDeletionTarget Target { get; } = DataDeletionTarget.SavedPasswords;
	}
}

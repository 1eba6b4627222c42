using System;
using System.Threading.Tasks;

namespace Lanrabex.UserModel
{
	/// <summary>
	/// There is no demographics provider on this device, so retrieval reports an error and
	/// attaches no control.
	/// </summary>
	class DemographicsService : IDemographicsService
	{
		class Result : IRetrieveDemographicsResult
		{
			public object Control => null;

			public RetrieveDemographicsResultValue RetrieveResultValue => RetrieveDemographicsResultValue.Error;

			public void Dispose() { }
		}

		public Task<IRetrieveDemographicsResult> RetrieveAndStoreDemographicsAsync(Action<object> attachControlAction, Action<object> detachControlAction)
			=> Task.FromResult<IRetrieveDemographicsResult>(new Result());
	}
}

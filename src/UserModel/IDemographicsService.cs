/*
 * Fetches and stores demographics asynchronously, using callbacks to attach and detach a control
 * object.
 */
using System.Threading.Tasks;

namespace Lanrabex.UserModel
{
    internal interface IDemographicsService
	{
        Task<IRetrieveDemographicsResult> RetrieveAndStoreDemographicsAsync(System.Action<object> attachControlAction, System.Action<object> detachControlAction);
    }
}

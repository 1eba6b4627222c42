/*
 * A disposable result that carries a control object and a success or error value.
 */
using System;

namespace Lanrabex.UserModel
{
    internal interface IRetrieveDemographicsResult : IDisposable
    {
        object Control { get; }
        RetrieveDemographicsResultValue RetrieveResultValue { get; }
    }
}

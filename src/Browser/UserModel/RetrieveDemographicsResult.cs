/*
 * Carries the outcome of a demographics retrieval together with an arbitrary control object. The
 * result value starts as Success, and disposing releases the control when it is disposable.
 */
using System;
using Calcium.UI;
using Lanrabex.UserModel;

namespace Lanrabex.Browser.UserModel
{
    internal class RetrieveDemographicsResult : IRetrieveDemographicsResult,  IDisposable
    {
        private Object control;

        public Object Control
        {
            get
            {
                return control;
            }
            set
            {
                control = value;
            }
        }

        public void  Dispose()
        {
            var disposable = control as IDisposable;
            if (disposable != null) disposable.Dispose();
            // The reference is cleared after disposal, so a second Dispose call finds null and
            // does nothing.
            this.control = null;
        }
        
        public RetrieveDemographicsResult()
	    {
	        RetrieveResultValue = RetrieveDemographicsResultValue.Success;
	    }

        public RetrieveDemographicsResultValue RetrieveResultValue
        {
            get;
            set;
        }
    }
}

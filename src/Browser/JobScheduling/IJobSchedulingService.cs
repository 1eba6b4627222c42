/*
 * Job scheduling built on Android's JobInfo. CreateBuilderForNewJob yields a JobInfo.Builder, and
 * ScheduleJob pairs the built JobInfo with an IJob. StartJobAsync takes an integer job id and an
 * argument dictionary, which matches the dictionary IJob.StartAsync receives. Jobs can be
 * cancelled by id or all at once.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.App;
using Android.App.Job;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Calcium.InversionOfControl;

namespace Lanrabex.Browser.JobScheduling
{
	interface IJob {
		Task StartAsync(IDictionary<string, object> args);
	}

	/// <summary>
	/// DefaultType names JobSchedulingService as the implementation, shared as a singleton.
	/// </summary>
	[DefaultType(typeof(JobSchedulingService), Singleton = true)]
	interface IJobSchedulingService
	{
		JobInfo.Builder CreateBuilderForNewJob();
		Task StartJobAsync(int jobId, IDictionary<string, object> args);
		void ScheduleJob(JobInfo jobInfo, IJob job);
		void CancelAllJobs();
		void CancelJob(int jobId);
	}
}

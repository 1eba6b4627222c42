/*
 * Keeps job handlers in memory, keyed by job id, so a job can be started by its id later.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.App.Job;
using Android.Content;
using Calcium;

namespace Lanrabex.Browser.JobScheduling
{
	/// <summary>
	/// Keeps the scheduled jobs by id; starting a job runs the handler registered with it.
	/// </summary>
	class JobSchedulingService : IJobSchedulingService
	{
		readonly Dictionary<int, IJob> jobs = new Dictionary<int, IJob>();
		int lastJobId;

		public JobInfo.Builder CreateBuilderForNewJob()
		{
			var context = Dependency.Resolve<Context>();
			// Ids start at 1 and increase with each builder; the component named is this class.
			return new JobInfo.Builder(++lastJobId, new ComponentName(context, GetType().FullName));
		}

		public void ScheduleJob(JobInfo jobInfo, IJob job)
		{
			jobs[jobInfo.Id] = job;
		}

		public Task StartJobAsync(int jobId, IDictionary<string, object> args)
		{
			// An id with no scheduled job completes at once without running anything.
			return jobs.TryGetValue(jobId, out IJob job) ? job.StartAsync(args) : Task.CompletedTask;
		}

		public void CancelAllJobs() => jobs.Clear();

		public void CancelJob(int jobId) => jobs.Remove(jobId);
	}
}

/*
 * Decides whether a job ID is related to any ID in a list. Two IDs are related when they are
 * equal, or when the jobs GetJobByID returns for them share the same OriginalType and OriginalID.
 */
using System.Collections.Generic;
using System.Linq;
using NorvoFen.RuntimeBusinessLogic.Webbing.PublishingSettings;

namespace NorvoFen.Main.BuildPublish.Extended
{
	public abstract class BaseInMemoryManager<TJob> where TJob : NorvoFen.RuntimeBusinessLogic.Rendering.FileOperations.RenderFileOperationJobInfo
	{
		public abstract TJob GetJobByID(long jobID);

		/// <summary>
		/// A null or empty list returns false without any job lookup.
		/// </summary>
		protected bool ContainsListRelatedJob(System.Collections.Generic.ICollection<long> jobIDs, long jobID)
		{
			// check if one of job IDs in job ID list are related to the new job ID
			return jobIDs != null && jobIDs.Count > 0
				&& jobIDs.Any(testJobID => AreJobIDsRelated(testJobID, jobID));
		}

		private bool AreJobIDsRelated(long jobID1, long jobID2)
		{
			if (jobID1 == jobID2)
			{
				return true;
			}
			TJob x = GetJobByID(jobID1);
			TJob y = GetJobByID(jobID2);
			return AreJobsRelated(x, y);
		}

		private static bool AreJobsRelated(TJob job1, TJob job2)
		{
			// The null-conditionals mean that if both lookups return null, both comparisons are
			// null against null, so the jobs count as related.
			return job1?.OriginalType == job2?.OriginalType && job1?.OriginalID == job2?.OriginalID;
		}
	}
}

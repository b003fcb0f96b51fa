namespace DORRELOR.BoundaryContracts.Queue
{
    using DORRELOR.BoundaryContracts.Job;

    /// <summary>
    ///     Pending queue information.
    /// </summary>
    public class QueueInformation
    {
        /// <summary>
        ///     Gets or sets a value indicating whether the user is over their storage quota.
        /// </summary>
        public bool IsOverQuota { get; set; }

        /// <summary>
        ///     Gets or sets number of jobs in the pending queue.
        /// </summary>
        public int NumberOfJobs { get; set; }

        /// <summary>
        ///     Gets or sets the total file size of the pending jobs.
        /// </summary>
        public long TotalFileSize { get; set; }

        /// <summary>
        ///     Gets or sets the Queue State.
        /// </summary>
        public PendingJobsQueueStatus State { get; set; }
    }
}

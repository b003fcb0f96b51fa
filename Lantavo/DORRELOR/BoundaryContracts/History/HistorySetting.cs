namespace DORRELOR.BoundaryContracts.History
{
    /// <summary>
    ///     Sets the desired maximum disk space usage of the job history.
    /// </summary>
    public class HistorySetting
    {
        /// <summary>
        ///     Sets the maximum number of jobs to retain regardless of whether there's available disk space.
        /// </summary>
        public int MaximumNumberOfJobs { get; set; }

        /// <summary>
        ///     Sets the desired size that the disk should try to keep the history at.
        /// </summary>
        public int HistorySize { get; set; }

        /// <summary>
        ///     Purges the job if the maximum number of jobs has been reached.
        /// </summary>
        public bool PurgeByJobCountEnabled { get; set; }
    }
}

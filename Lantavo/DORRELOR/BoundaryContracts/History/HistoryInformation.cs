namespace DORRELOR.BoundaryContracts.History
{
    /// <summary>
    ///     Return information regarding the recent history.
    /// </summary>
    public class HistoryInformation
    {
        /// <summary>
        ///     Number of jobs currently archived in history.
        /// </summary>
        public int NumberOfJobs { get; set; }

        /// <summary>
        ///     Total size of job files in history.
        /// </summary>
        public long TotalFileSize { get; set; }

        /// <summary>
        ///     Indicates whether the history is over its quota.
        /// </summary>
        public bool IsOverQuota { get; set; }
    }
}

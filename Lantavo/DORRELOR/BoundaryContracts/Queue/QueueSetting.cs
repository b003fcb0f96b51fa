namespace DORRELOR.BoundaryContracts.Queue
{
    /// <summary>
    ///     Contains all pending queue relevant settings.
    /// </summary>
    public class QueueSetting
    {
        /// <summary>
        ///     Gets or sets a value indicating whether foreign jobs are anonymized.
        /// </summary>
        public bool ForeignJobsAnonymizing { get; set; }
    }
}

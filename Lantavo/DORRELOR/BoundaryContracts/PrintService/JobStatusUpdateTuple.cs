namespace DORRELOR.BoundaryContracts.PrintService
{
    using System;
    using System.Runtime.Serialization;
    using DORRELOR.BoundaryContracts.Job;

    /// <summary>
    ///     Tuple class for set job and sheet status.
    /// </summary>
    public class JobStatusUpdateTuple
    {
        /// <summary>
        ///     Gets or sets the job object id.
        /// </summary>
        [DataMember]
        public long JobObjectId { get; set; }

        /// <summary>
        ///     Gets or sets job sheet flag.
        /// </summary>
        [DataMember]
        public bool IsJobSheet { get; set; }

        /// <summary>
        ///     Gets or sets the processing status.
        /// </summary>
        [DataMember]
        public ProcessingStatuses Status { get; set; }

        /// <summary>
        ///     Gets or sets the time when the job was finished.
        /// </summary>
        [DataMember]
        public DateTime? FinishedAt { get; set; }
    }
}

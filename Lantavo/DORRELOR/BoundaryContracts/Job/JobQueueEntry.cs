using System;
using System.Collections.ObjectModel;
using DORRELOR.BoundaryContracts.Printer;

namespace DORRELOR.BoundaryContracts.Job
{
    /// <summary>
    /// Represents a queue entry for a job.
    /// </summary>
    public class JobQueueEntry
    {
        /// <summary>
        /// Gets or sets the identifier.
        /// </summary>
        /// <value>The identifier.</value>
        public string Identifier { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the job title.
        /// </summary>
        /// <value>The job title.</value>
        public string JobTitle { get; set; }

        /// <summary>
        /// Gets or sets the name of the user.
        /// </summary>
        /// <value>The name of the user.</value>
        public string UserName { get; set; }

        /// <summary>
        /// Gets or sets the SID of the user.
        /// </summary>
        /// <value>The SID of the user.</value>
        public string UserSid { get; set; }

        /// <summary>
        /// Gets or sets the media id.
        /// </summary>
        /// <value>The media id.</value>
        public long? MediaId { get; set; }

        /// <summary>
        /// Gets or sets a value indicating the total page count.
        /// </summary>
        /// <value>The total page count.</value>
        public ushort TotalPages { get; set; }

        /// <summary>
        /// Gets or sets a value indicating the printed page count.
        /// </summary>
        /// <value>The printed page count.</value>
        public ushort PrintedPages { get; set; }

        /// <summary>
        /// Gets or sets a value indicating the estimated printing time.
        /// </summary>
        /// <value>The estimated printing time.</value>
        public TimeSpan? EstimatedPrintingTime { get; set; }

        /// <summary>
        /// Gets or sets the timestamp when the job has been added.
        /// </summary>
        /// <value>The timestamp when the job has been added.</value>
        public DateTime TimeStamp { get; set; }

        /// <summary>
        /// Gets or sets the processing status.
        /// </summary>
        /// <value>The processing status.</value>
        public ProcessingStatuses Status { get; set; }

        /// <summary>
        /// Gets or sets the progress.
        /// </summary>
        /// <value>The progress.</value>
        public ushort Progress { get; set; }

        /// <summary>
        /// Gets or sets the detected waiting reasons.
        /// </summary>
        /// <value>The detected waiting reasons.</value>
        public WaitingReasons WaitingReasons { get; set; }

        /// <summary>
        /// Gets or sets the minimum media size id.
        /// </summary>
        /// <value>The minimum media size id.</value>
        public int? MinimumMediaSizeId { get; set; }

        /// <summary>
        /// Gets or sets the required media id.
        /// </summary>
        /// <value>The required media id.</value>
        public long? MediaIdWaiting { get; set; }

        /// <summary>
        /// Gets or sets the required media size id.
        /// </summary>
        /// <value>The required media size id.</value>
        public int? MediaSizeIdWaiting { get; set; }

        /// <summary>
        /// Gets or sets the required type of the feeder.
        /// </summary>
        /// <value>The required type of the feeder.</value>
        public FeederType FeederTypeWaiting { get; set; }

        /// <summary>
        /// Gets or sets the type of the job.
        /// </summary>
        /// <value>The type of the job.</value>
        public JobType JobType { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [concurrent print].
        /// </summary>
        /// <value>The value indicating if printing is enabled.</value>
        public bool ConcurrentPrint { get; set; }

        /// <summary>
        /// Gets or sets the type of the job creator.
        /// </summary>
        /// <value>The type of the job creator.</value>
        public ClientTypes JobCreatorType { get; set; }

        /// <summary>
        /// Gets or sets a value indicating the secure printing mode.
        /// </summary>
        /// <value>The secure printing mode.</value>
        public SecurePrintingMode SecurePrintingMode { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the job can be reopened.
        /// </summary>
        /// <value>True if the job can be reopened, false if not.</value>
        public bool JobCanBeReopened { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the job contains anonymized data.
        /// </summary>
        /// <value>True if the job container anonymized data, false if not.</value>
        public bool IsAnonymized { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the job accessible for user [Mopria].
        /// </summary>
        /// <value>True if the job accessible false if not.</value>
        public bool JobAccessibleForUser { get; set; }

        /// <summary>
        /// Gets or sets the accounting values.
        /// </summary>
        /// <value>The accounting values.</value>
        public Collection<AccountingValue> AccountingValues { get; } = new ();

        /// <summary>
        /// Gets or sets the pages.
        /// </summary>
        /// <value>The pages.</value>
        public Collection<JobPageQueueEntry> Pages { get; } = new ();

        /// <summary>
        /// Gets or sets the sheets.
        /// </summary>
        /// <value>The sheets.</value>
        public Collection<JobSheetQueueEntry> Sheets { get; } = new ();
    }
}

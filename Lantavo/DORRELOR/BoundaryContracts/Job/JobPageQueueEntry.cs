using System;
using DORRELOR.BoundaryContracts.Settings;

namespace DORRELOR.BoundaryContracts.Job
{
    /// <summary>
    /// Represents a page queue entry for a job.
    /// </summary>
    public class JobPageQueueEntry
    {
        /// <summary>
        /// Gets or sets the identifier.
        /// </summary>
        /// <value>The identifier.</value>
        public string Identifier { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the name of the file.
        /// </summary>
        /// <value>The name of the file.</value>
        public string FileName { get; set; }

        /// <summary>
        /// Gets or sets the index of the page in the job.
        /// </summary>
        /// <value>The index of the page in the job.</value>
        public uint PageNumberInJob { get; set; }

        /// <summary>
        /// Gets or sets the page number in file.
        /// </summary>
        /// <value>The page number in file.</value>
        public uint PageNumberInFile { get; set; }

        /// <summary>
        /// Gets or sets the media id.
        /// </summary>
        /// <value>The media id.</value>
        public long? MediaId { get; set; }

        /// <summary>
        /// Gets or sets a value indicating the total page count.
        /// </summary>
        /// <value>The amount of pages.</value>
        public int TotalPages { get; set; }

        /// <summary>
        /// Gets or sets a value indicating the printed page count.
        /// </summary>
        /// <value>The amount of printed pages.</value>
        public int PrintedPages { get; set; }

        /// <summary>
        /// Gets or sets the processing status.
        /// </summary>
        /// <value>The processing status.</value>
        public ProcessingStatuses Status { get; set; }

        /// <summary>
        /// Gets or sets a value indicating the progress in percent.
        /// </summary>
        /// <value>The progress in percent.</value>
        public ushort? Progress { get; set; }

        /// <summary>
        /// Gets or sets the finished timestamp.
        /// </summary>
        /// <value>The timestamp when the page printing has been finished.</value>
        public DateTime? FinishedAt { get; set; }

        /// <summary>
        /// Gets or sets the detected waiting reasons.
        /// </summary>
        /// <value>The detected waiting reasons.</value>
        public WaitingReasons WaitingReasons { get; set; }

        /// <summary>
        /// Gets or sets the used media size id.
        /// </summary>
        /// <value>The used media size id.</value>
        public int? UsedMediaSizeId { get; set; }

        /// <summary>
        /// Gets or sets the minimum media size id.
        /// </summary>
        /// <value>The minimum media size id.</value>
        public int? MinimumMediaSizeId { get; set; }
    }
}

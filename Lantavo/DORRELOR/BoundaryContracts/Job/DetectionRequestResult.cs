using System;
using System.ComponentModel.DataAnnotations;

namespace DORRELOR.BoundaryContracts.Job
{
    /// <summary>
    /// Represents the request result of a file size detection.
    /// </summary>
    public class DetectionRequestResult
    {
        /// <summary>
        /// Gets or sets the detection method.
        /// </summary>
        /// <value>The detection method.</value>
        public FileSizeDetectionMethod DetectionMethod { get; set; }

        /// <summary>
        /// Gets or sets the result entry with the detection id.
        /// </summary>
        /// <value>The result entry with the detection id.</value>
        public Guid DetectionId { get; set; } = Guid.Empty;

        /// <summary>
        /// Gets or sets the file identifier.
        /// </summary>
        /// <value>The file identifier.</value>
        public string FileIdentifier { get; set; } = string.Empty;
    }
}

using System.ComponentModel.DataAnnotations;

namespace DORRELOR.BoundaryContracts.Job
{
    /// <summary>
    /// Represents the detailed result of a file upload attempt.
    /// </summary>
    public class FileUploadResult : DetectionRequestResult
    {
        /// <summary>
        /// Gets or sets the name of the file that was uploaded.
        /// </summary>
        /// <value>The name of the file that was uploaded.</value>
        public string FileName { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the file size.
        /// </summary>
        /// <value>The file size.</value>
        public long Size { get; set; }
    }
}
